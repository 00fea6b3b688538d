/*
 * Drives a chat popup under root that has two panels: MsgInfo, with six preset-message buttons,
 * and Faceicon, with expressions. Start fills the buttons from ChatMessageConfig's Msg_List_NJMJ
 * and opens the panel named by the shared _bChatType flag, so the popup reopens on the last tab
 * used. Sending a message, either from a string or from a button's Text child, builds a
 * WPServer_HALL_UserChat stamped with the current user's ID. It sends it through RoomModule and
 * then destroys the popup.
 */
using UnityEngine;
using System;
using Eldeto.Common;
using UnityEngine.UI;
        /// <summary>
        /// 统一聊天管理类：
        /// 聊天消息
        /// 动画互动表情
        /// </summary>
public class ChatManageYZHOUMJ : MonoBehaviour {
        public GameObject _Btn_Face;
        public GameObject _Btn_Msg;
        public GameObject root;
	// Use this for initialization
	void Start ()
	{
		root.transform.Find("MsgInfo").gameObject.SetActive(true);
        root.transform.Find("Faceicon").gameObject.SetActive(false);

		InitMsgLineWithList(ChatMessageConfig.GetInstance().Msg_List_NJMJ);
		
		//默认发表情
        if (ChatMessageConfig.GetInstance()._bChatType)
        {
            _Btn_Face.transform.GetComponent<Button>().Select();
            TrunToEmi();
        }
        else
        {
            _Btn_Msg.transform.GetComponent<Button>().Select();
            TrunToMsg();
        }
	}
    /// <summary>
    /// 关闭窗口
    /// </summary>
    public void clickbgButton()
    {
        Destroy(root);
    }
	//Init msgline
	public  void InitMsgLineWithList(System.Collections.Generic.List<string> list_msg)
	{
		// Expects at least six strings and children Btn_1 to Btn_6, each with a Text child; a
		// shorter list throws on indexing.
		for (int i =0; i< 6; i++)
		{
			string btn_name = string.Format("Btn_{0}",i+1);
			root.transform.Find("MsgInfo").transform.Find(btn_name).transform.Find("Text").GetComponent<Text>().text = list_msg[i];
		}

	}
	/// <summary>
	/// TrunToEmi and TrunToMsg store the mode in ChatMessageConfig before swapping panels, which is
	/// what Start reads next time.
	/// </summary>
	public void TrunToEmi()
	{
		ChatMessageConfig.GetInstance()._bChatType = true;
		root.transform.Find("MsgInfo").gameObject.SetActive(false);
        root.transform.Find("Faceicon").gameObject.SetActive(true);
		//聊天类型切换回 互动表情
	}
	public void TrunToMsg()
	{
		ChatMessageConfig.GetInstance()._bChatType = false;
		root.transform.Find("MsgInfo").gameObject.SetActive(true);
        root.transform.Find("Faceicon").gameObject.SetActive(false);
		//聊天类型切换回 聊天消息
	}
	//点击预留
	public  void ClickChatModeBtn(GameObject _btn)
	{
		// Any button not named exactly Btn_Fac switches to the message panel.
		if (_btn.name == "Btn_Fac")
		{
			ChatMessageConfig.GetInstance()._bChatType = true;
			root.transform.Find("MsgInfo").gameObject.SetActive(false);
			root.transform.Find("Faceicon").gameObject.SetActive(true);
		}
		else
		{
			ChatMessageConfig.GetInstance()._bChatType = false;
			root.transform.Find("MsgInfo").gameObject.SetActive(true);
			root.transform.Find("Faceicon").gameObject.SetActive(false);
		}
	}

	public void ClickSendMsg(String msg)
	{
		//发送消息
		//发送聊天消息
		WPServer_HALL_UserChat tempChat = new WPServer_HALL_UserChat();

		tempChat.r = (byte)0;
		tempChat.g = (byte)0;
		tempChat.b = (byte)0;
		tempChat._srcUser = HallLogic.m_selfinfo.dwUserID;

		tempChat.ChatString = msg;

		// ClickSendMsgByButton uses the same two byte codes; the popup is destroyed right after
		// sending, so it cannot send twice.
		RoomModule.Singleton.SendMsgUnknownStruct(tempChat, (byte)4, (byte)86);
		Destroy(root);
	}
	public void ClickSendMsgByButton(GameObject msg)
	{
		Transform textTrans = msg.transform.Find("Text");
		// A button without a Text child sends nothing and leaves the popup open.
		if (textTrans == null)
			return;
		GameObject text = textTrans.gameObject;
		//发送消息
		//发送聊天消息
		WPServer_HALL_UserChat tempChat = new WPServer_HALL_UserChat();
		
		tempChat.r = (byte)0;
		tempChat.g = (byte)0;
		tempChat.b = (byte)0;
		tempChat._srcUser = HallLogic.m_selfinfo.dwUserID;
		
		tempChat.ChatString = text.transform.GetComponent<Text>().text;
		
		RoomModule.Singleton.SendMsgUnknownStruct(tempChat, (byte)4, (byte)86);
		Destroy(root);
	}
}
