/*
 * Tracks a single pop-up banner in a static field. showPopMessage reuses a live banner by
 * replacing its text. Otherwise it builds one from the Resources prefab under a top anchor on the
 * UI camera and attaches PopMessage to run it. ini destroys the current banner.
 */
using System;
using UnityEngine;

public class PopMessageUtil
{
	private static GameObject popMessageObject;
	
	public static void ini()
	{
		UnityEngine.Object.Destroy(popMessageObject);
	}

	public static void showPopMessage(string message, int repeat = 1)
	{
		// Newlines become spaces so the message is a single line.
		message = message.Replace(Environment.NewLine, " ");

		if (popMessageObject != null)
		{
            PopMessage scriptPopMssage = popMessageObject.GetComponent<PopMessage>();
			if (scriptPopMssage != null)
			{
                scriptPopMssage.repeat = repeat;
				// Replace returns false once the banner has begun hiding, and then a new banner is
				// built.
				if (scriptPopMssage.Replace(message))
				{
					return;
				}
			}
			// A leftover object without a PopMessage that can take the text is discarded and rebuilt.
			UnityEngine.Object.Destroy(popMessageObject);
		}
		
		GameObject anchor = null;
		Transform anchorTrans = UICamera.mainCamera.transform.Find("AnchorTop");
		if (anchorTrans != null)
		{
			anchor = anchorTrans.gameObject;
		}
		else
		{
			// 提示文字上顶
			anchor = new GameObject();
			anchor.name = "AnchorTop";
			anchor.transform.parent = UICamera.mainCamera.transform;
			anchor.transform.localScale = new Vector3(1f, 1f, 1f);
			anchor.transform.localPosition = new Vector3(0, 0, 0);
			UIAnchor anchorScript = anchor.AddComponent<UIAnchor>();
			anchorScript.uiCamera = UICamera.mainCamera;
			anchorScript.side = UIAnchor.Side.Top;
		}
		
		// model load
		GameObject prefab = null;
		
		prefab = (GameObject) Resources.Load("Prefabs/PopMessage");
		
		// Without the prefab nothing is shown.
		if (prefab == null)
		{
			return;
		}
		
		// model instance
		popMessageObject = UnityEngine.Object.Instantiate(prefab) as GameObject;
		popMessageObject.transform.parent = anchor.transform;
		popMessageObject.transform.localScale = prefab.transform.localScale;
		// 提示文字初始位置
		popMessageObject.transform.localPosition = new Vector3(30, 30, -100);
		
		// 传入的消息
		int depth = UIPanel.nextUnusedDepth;
		// The text panel sits one depth above the banner panel so it draws on top.
		popMessageObject.GetComponent<UIPanel>().depth = depth;
		popMessageObject.transform.Find("Label").GetComponent<UIPanel>().depth = depth + 1;
		UILabel labelText = popMessageObject.transform.Find("Label/Text").GetComponent<UILabel>();
		labelText.text = message;
		
		// The text is set before PopMessage is added, because its Start measures the label's
		// width.
		popMessageObject.AddComponent<PopMessage>().repeat = repeat;
	}
}
