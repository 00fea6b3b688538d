/*
 * Builds a chat popup under root that has a preset-message panel ("MsgInfo") and an emoji panel
 * ("Faceicon"). Start fills six preset buttons from a config list and reopens the mode last
 * chosen, which is kept in the shared config flag _bChatType. Switching modes writes that flag and
 * swaps which panel is shown. Sending fills a chat packet with zero colour, the local user id and
 * the text, hands it to the room module with codes 4 and 86, then destroys the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using Eldeto.Common;
using System.Collections.Generic;
public class ChatManage_gd : MonoBehaviour {
    public GameObject _Btn_Face;
    public GameObject _Btn_Msg;
    public GameObject root;
    void Start()
    {

         root.transform.Find("MsgInfo").gameObject.SetActive(true);
         root.transform.Find("Faceicon").gameObject.SetActive(false);
         InitMsgLineWithList(ChatMessageConfig.GetInstance().Msg_List_DDZ);
         // The message panel was just shown, but the mode methods called below set both panels
         // again, so the saved flag decides what stays visible.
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
    public void clickbgButton()
    {
        Destroy(root);
    }
    public void InitMsgLineWithList(List<string> list_msg)
    {
        // The list needs at least six entries, or list_msg[i] throws; i starts at 0, so the
        // buttons filled are Btn_1 to Btn_6.
        for (int i = 0; i < 6; i++)
        {
            string szname = string.Format("Btn_{0}", i + 1);
            root.transform.Find("MsgInfo").transform.Find(szname).transform.Find("Text").GetComponent<Text>().text =list_msg[i];
        }
    }
    public void TrunToEmi()
    {
        ChatMessageConfig.GetInstance()._bChatType=true;
        root.transform.Find("MsgInfo").gameObject.SetActive(false);
        root.transform.Find("Faceicon").gameObject.SetActive(true);
    }
    public void TrunToMsg()
    {
        ChatMessageConfig.GetInstance()._bChatType = false;
        root.transform.Find("MsgInfo").gameObject.SetActive(true);
        root.transform.Find("Faceicon").gameObject.SetActive(false);
    }
    public void ClickChatModeBtn(GameObject _btn)
    {
        // Does the same work as TrunToEmi and TrunToMsg, chosen by the button's name, and any name
        // other than "Btn_Fac" selects message mode.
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
    public void ClickSendMsg(string msg)
    {
        Debug.Log("ClickSendMsg  :" + msg);
        WPServer_HALL_UserChat postchat = new WPServer_HALL_UserChat();
        //人物聊天
        postchat.r = 0;
        postchat.g = 0;
        postchat.b = 0;
        // The sender id comes from the static self-info, so the local user must already be loaded.
        postchat._srcUser = Eldeto.Common.HallLogic.m_selfinfo.dwUserID;
         
        postchat.ChatString = msg;
        RoomModule.Singleton.SendMsgUnknownStruct(postchat, 4, 86);

        // Destroying root after the send closes the popup, so each opening sends at most one
        // message.
        Destroy(root);
    }
    public void ClickSendMsgByButton(GameObject msg)
    {
        Transform txtTransform = msg.transform.Find("Text");
        // A button without a "Text" child sends nothing and leaves the popup open.
        if (txtTransform == null)
            return;
        GameObject txt = txtTransform.gameObject;
        if (txt == null)
            return;
        Debug.Log("ClickSendMsgByButton  :" + txt.transform.GetComponent<Text>().text);
        WPServer_HALL_UserChat postchat = new WPServer_HALL_UserChat();
        //人物聊天
        postchat.r = 0;
        postchat.g = 0;
        postchat.b = 0;
        postchat._srcUser = Eldeto.Common.HallLogic.m_selfinfo.dwUserID;

        // The chat text is the button's own label, so the preset texts set in InitMsgLineWithList
        // are what get sent.
        postchat.ChatString = txt.transform.GetComponent<Text>().text;
        RoomModule.Singleton.SendMsgUnknownStruct(postchat, 4, 86);
        Destroy(root);
    }
}
