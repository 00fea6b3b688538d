/*
 * Draws a strike-through over a UILabel by placing a sibling label of dashes, hidden in the
 * hierarchy, in front of it with matching font, size, color and pivot. Set turns the line on by
 * adding this component, whose Start builds the line, or by rebuilding an existing one. It turns
 * it off by destroying the line and the component.
 */
using System;
using UnityEngine;

public class UILabelDelStyle : MonoBehaviour
{
	private UILabel mLabel;
	private UILabel mLine;
	
	private void Start()
	{
		mLabel = GetComponent<UILabel>();
		Add();
	}
	
	private void Add()
	{
		if (mLabel == null)
		{
			return;
		}
		
		if (mLine == null)
		{
			mLine = new GameObject(mLabel.name + "_Labeldelstyle").AddComponent<UILabel>();
			mLine.gameObject.hideFlags = HideFlags.HideInHierarchy;
			mLine.transform.parent = transform.parent;
		}
		
		mLine.ambigiousFont = mLabel.ambigiousFont;
		mLine.fontSize = mLabel.fontSize;
		mLine.color = mLabel.color;
		mLine.pivot = mLabel.pivot;
		
		// Each CJK character counts as two and any other as one, then the total is halved and
		// rounded up: "ab中" gives (4+1)/2 = 2 dashes.
		int _byteCount = (System.Text.RegularExpressions.Regex.Replace(mLabel.text, @"[\u4e00-\u9fa5]", "00").Length + 1) / 2;
		string text = string.Empty;
		for(int i = 0; i < _byteCount;++i)
		{
			text += "—";
		}
		mLine.text = text;
		
		mLine.transform.localPosition = mLabel.transform.localPosition + new Vector3(0, 0, -1);
	}
	
	private void Del()
	{
		if (mLine != null)
		{
			GameObject.Destroy(mLine.gameObject);
		}
		
		if (mLabel != null)
		{
			GameObject.Destroy(mLabel.GetComponent<UILabelDelStyle>());
		}
	}
	
	public static void Set(UILabel label, bool status)
	{
		UILabelDelStyle labelDelStyle = label.GetComponent<UILabelDelStyle>();
		
		if (status == false)
		{
			if (labelDelStyle == null)
			{
				return;
			}
			
			labelDelStyle.Del();
			return;
		}
		
		if (labelDelStyle != null)
		{
			labelDelStyle.Add();
		}
		else
		{
			label.gameObject.AddComponent<UILabelDelStyle>();
		}
	}
	
}
