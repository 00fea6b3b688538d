/*
 * Runs one pop-up banner. Start slides the panel down, measures the text and starts the TextMove
 * coroutine. TextMove scrolls text wider than the 460-unit box and waits. Then it either replays
 * the same text through Replace while repeat is above 1, or slides the panel back up and destroys
 * it. Replace lets PopMessageUtil swap in new text mid-display; it returns false once Hide has
 * cleared the text reference.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class PopMessage : MonoBehaviour
{
	const int height = 62, x = 0, yFrom = 31, yTo = -21, z = -100;
	private float diceTime = 0;
	private bool startTimer = false;
	const float duration = 0.5f;

	private const float mTextMoveSpeed = 2.0f;	// 移动速度
	private const float mTextBoxWithd = 460;	// 文字框宽度
	private float mTextWidth = 0;				// 文字宽度
	private Vector3 mTextSite = Vector3.zero;	// 文字位置
	private GameObject mTextObjec = null;		// 文字物体

	public int repeat = 1;

	void Start()
	{
		mTextObjec = transform.Find("Label/Text").gameObject;
		mTextSite = mTextObjec.transform.localPosition;

		// Show
		Show();
		StartCoroutine("TextMove");

		startCome();
	}

	public bool Replace(string str)
	{
		if (mTextObjec == null)
		{
			return false;
		}
		
		StopCoroutine("TextMove");
		mTextObjec.GetComponent<UILabel>().text = str;
		// Puts the text back at its starting position and removes any running scroll tween before
		// the width is measured again.
		mTextObjec.transform.localPosition = mTextSite;
		Destroy(mTextObjec.GetComponent<TweenPosition>());

		startCome();

		StartCoroutine("TextMove");
		return true;
	}
	
	void Show()
	{
		transform.localPosition = new Vector3(x, yFrom, z);
		TweenPosition.Begin(gameObject, duration, new Vector3(x, yTo, z));
	}
	
	void Hide()
	{
		mTextObjec = null;
		TweenPosition.Begin(gameObject, duration, new Vector3(x, yFrom, z));
	}
	
	internal void startCome()
	{
		UILabel label = mTextObjec.GetComponent<UILabel>();
		int width = label.width;
		
		// Wide text is shifted right by half the excess, so a width of 920 gives x 230; TextMove
		// later scrolls it left by the full excess, to -230.
		if (width > mTextBoxWithd)
		{
			label.transform.localPosition = new Vector3((width - mTextBoxWithd) / 2, label.transform.localPosition.y, label.transform.localPosition.z);
		}

		Debug.LogError("startCome"+ width);
		
		mTextWidth = width;
	}
	
	private IEnumerator TextMove()
	{
		yield return new WaitForSeconds(duration);

		float closeTime = 5f;
		if (mTextWidth > mTextBoxWithd)
		{		
			yield return new WaitForSeconds(1.5f);
			
			float offSet = -(mTextWidth - mTextBoxWithd);
			// Scroll time grows with text width: 920 gives 4 seconds, and the banner closes 6
			// seconds after the scroll starts; text that fits closes after 5 seconds.
			float speed = mTextWidth / mTextBoxWithd * mTextMoveSpeed;
			closeTime = speed + 2.0f;
			
			TweenPosition.Begin(mTextObjec, speed, mTextObjec.transform.localPosition + new Vector3(offSet, 0, 0));
		}

		yield return new WaitForSeconds(closeTime);

		if (repeat > 1)
		{
			repeat -= 1;

			Replace(mTextObjec.GetComponent<UILabel>().text);
		}
		else
		{
			Hide();
			Destroy(gameObject, duration);
		}
	}
}
