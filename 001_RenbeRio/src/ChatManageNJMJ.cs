/*
 * Drives a chat panel under root that switches between a six-button preset message panel (MsgInfo)
 * and a Faceicon panel. Start fills the preset texts from ChatMessageConfig and reopens whichever
 * panel the shared _bChatType flag last recorded. The mode buttons update that flag, so the choice
 * carries over to the next time the panel opens. Sending a typed or preset message builds a chat
 * packet for the local user, sends it through RoomModule and destroys root.
 */
using UnityEngine;
using Eldeto.Common;

public class ChatManageNJMJ : MonoBehaviour {
	
	public GameObject _Btn_Face;
	public GameObject _Btn_Msg;
	public GameObject root;

	// Use this for initialization
	void Start () {
		root.transform.Find ("MsgInfo").gameObject.SetActive (true);
		root.transform.Find ("Faceicon").gameObject.SetActive (false);
		InitMsgLineWithList (ChatMessageConfig.GetInstance ().Msg_List_NJMJ);
		
		// A true _bChatType reopens Faceicon. Select only highlights the matching mode button.
		if(ChatMessageConfig.GetInstance()._bChatType == true)
		{
			_Btn_Face.transform.GetComponent<UnityEngine.UI.Button>().Select();
			TrunToEmi ();
		}
		else
		{
			_Btn_Msg.transform.GetComponent<UnityEngine.UI.Button>().Select();
			TrunToMsg ();
		}
	}

	public void clickbgButton()
	{
		Destroy (root);
	}

	
	public void InitMsgLineWithList(System.Collections.Generic.List<string> list_msg)
	{
		// Requires at least six entries in list_msg and children Btn_1 to Btn_6, each with a Text
		// child; entry i goes to Btn_{i+1}, for example list_msg[0] goes to Btn_1.
		for (int i = 0; i < 6; i++) {
			string child_name = string.Format ("Btn_{0}", i + 1);
			GameObject tempObj = root.transform.Find ("MsgInfo").transform.Find(child_name).transform.Find("Text").gameObject;
			tempObj.GetComponent<UnityEngine.UI.Text>().text =  list_msg[i];
		}
		return;
	}

	public void TrunToEmi()
	{
		ChatMessageConfig.GetInstance()._bChatType = true;
		root.transform.Find ("MsgInfo").gameObject.SetActive (false);
		root.transform.Find ("Faceicon").gameObject.SetActive (true);
	}

	public void TrunToMsg()
	{
		ChatMessageConfig.GetInstance()._bChatType = false;
		root.transform.Find ("MsgInfo").gameObject.SetActive (true);
		root.transform.Find ("Faceicon").gameObject.SetActive (false);
	}

	public void ClickChatModeBtn(GameObject _btn)
	{
		// Only a button named exactly Btn_Fac selects Faceicon, and any other name falls back to
		// MsgInfo. Each branch has the same effect as TrunToEmi or TrunToMsg.
		if(_btn.name == "Btn_Fac")
		{ 
			ChatMessageConfig.GetInstance()._bChatType = true;
			root.transform.Find ("MsgInfo").gameObject.SetActive (false);
			root.transform.Find ("Faceicon").gameObject.SetActive (true);
		}
		else
		{
			ChatMessageConfig.GetInstance()._bChatType = false;
			root.transform.Find ("MsgInfo").gameObject.SetActive (true);
			root.transform.Find ("Faceicon").gameObject.SetActive (false);
		}
	}

	public void ClickSendMsg(string msg)
	{
		Eldeto.Common.WPServer_HALL_UserChat data = new Eldeto.Common.WPServer_HALL_UserChat();
        // r, g and b are all zero, and the sender is the logged-in user. The values 4 and 86 are
        // passed unchanged to SendMsgUnknownStruct.
        data.r = 0;
        data.g = 0;
        data.b = 0;
        data._srcUser = Eldeto.Common.HallLogic.m_selfinfo.dwUserID;
		data.ChatString = msg;

		RoomModule.Singleton.SendMsgUnknownStruct(data, 4, 86);
		Destroy (root);
	}
	
	public void  ClickSendMsgByButton(GameObject msg)
	{
		GameObject gb =  msg.transform.Find ("Text").gameObject;
		if(gb == null)
		{
			return;
		}
		Eldeto.Common.WPServer_HALL_UserChat data = new Eldeto.Common.WPServer_HALL_UserChat();
        data.r = 0;
        data.g = 0;
        data.b = 0;
        data._srcUser = Eldeto.Common.HallLogic.m_selfinfo.dwUserID;
		// The sent text is whatever the button's label shows, normally the preset written by
		// InitMsgLineWithList.
		data.ChatString = gb.transform.GetComponent<UnityEngine.UI.Text>().text;

		RoomModule.Singleton.SendMsgUnknownStruct(data, 4, 86);
 
		Destroy (root);
	}
}
