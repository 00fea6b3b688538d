/*
 * Drives an in-game chat panel and holds the shared chat configuration that the panel reads. On
 * start, the panel fills its six quick-message buttons from a phrase list chosen by the current
 * sub-game's package name. It then opens the emoji or text tab, whichever was last recorded in the
 * ChatMessageConfig singleton. The tab methods write that flag back, so the choice survives when
 * the panel is destroyed and recreated. Sending builds a WPServer_HALL_UserChat with the local
 * user's ID, hands it to RoomModule, destroys the panel and echoes the message locally through the
 * play-control script for the current package.
 */
using UnityEngine;
using RenbeRio.Modules;

using System.Collections.Generic;
using RenbeRio;
using UnityEngine.UI;
using Eldeto.Common;

public class ChatManage : MonoBehaviour {

    /// <summary>
    /// Tab buttons for the emoji and text panels; TrunToEmi and TrunToMsg call Select on them so
    /// the active tab shows as selected.
    /// </summary>
    public GameObject _Btn_Face;
    public GameObject _Btn_Msg;

    /// <summary>
    /// Panel root holding the MsgInfo and Faceicon children that every tab switch toggles;
    /// clickbgButton destroys it.
    /// </summary>
    public GameObject root;



	// Use this for initialization
	void Start () {

        Button button_face = this._Btn_Face.transform.GetComponent<Button>();

        Button button_msg = this._Btn_Msg.transform.GetComponent<Button>();

        root.transform.Find("MsgInfo").gameObject.SetActive(true);
        root.transform.Find("Faceicon").gameObject.SetActive(false);

        // Only three package names pick a list, and two of them share the DDZ phrases; for any
        // other package the buttons keep whatever text the prefab had.
        if (JYHallModel.Singleton.CurSelectSubGame.PkgName == "com.solravan.ddz4p")
        {
            this.InitMsgLineWithList(ChatMessageConfig.GetInstance().Msg_List_DDZ);
        }
        else if (JYHallModel.Singleton.CurSelectSubGame.PkgName == "com.solravan.ddz")
        {
            this.InitMsgLineWithList(ChatMessageConfig.GetInstance().Msg_List_DDZ);
        }
        else if(JYHallModel.Singleton.CurSelectSubGame.PkgName == "com.solravan.newnjmj")
        {
            this.InitMsgLineWithList(ChatMessageConfig.GetInstance().Msg_List_NJMJ);
        }


        // The flag lives on the singleton, so a new panel reopens on the tab used last; on first
        // use it is false and the text tab opens.
        if (ChatMessageConfig.GetInstance()._bChatType)
        {
            this.TrunToEmi();
        }
        else
        {
            this.TrunToMsg();
        }
	}

    public void clickbgButton()
    {
        Destroy(root);

    }


    public void InitMsgLineWithList(List<string> list_msg)
    {
        // Fills Btn_1 through Btn_6 from entries 0 to 5, so the list needs at least six entries or
        // the indexer throws; each configured list has exactly six.
        for (int i = 0; i < 6; i++)
        {
            string str_index = string.Format("Btn_{0}", i + 1);

            root.transform.Find("MsgInfo").transform.Find(str_index).transform.Find("Text").GetComponent<Text>().text = list_msg[i];
        }
    }

    public void TrunToEmi()
    {
        ChatMessageConfig.GetInstance()._bChatType = true;

        Button button = this._Btn_Face.transform.GetComponent<Button>();
        button.Select();

        root.transform.Find("MsgInfo").gameObject.SetActive(false);
        root.transform.Find("Faceicon").gameObject.SetActive(true);
    }

    public void TrunToMsg()
    {
        ChatMessageConfig.GetInstance()._bChatType = false;

        Button button = this._Btn_Msg.transform.GetComponent<Button>();
        button.Select();

        root.transform.Find("MsgInfo").gameObject.SetActive(true);
        root.transform.Find("Faceicon").gameObject.SetActive(false);
    }

    public void ClickChatModeBtn(GameObject _btn)
    {

        // Any name other than Btn_Fac falls to the text tab. Unlike TrunToEmi and TrunToMsg, this
        // path does not call Select on the tab button.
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
        WPServer_HALL_UserChat _sendChat = new WPServer_HALL_UserChat();

        _sendChat.r = 0;
        _sendChat.g = 0;
        _sendChat.b = 0;
        _sendChat._srcUser = HallLogic.m_selfinfo.dwUserID;
        _sendChat.ChatString = msg;

        RoomModule.Singleton.SendMsgUnknownStruct(_sendChat, 4, 86);

        // Unity performs Destroy after the current frame's updates, so the local echo below still
        // runs. Packages matching none of the three names get no echo.
        GameObject.Destroy(this.transform.gameObject);

        if (JYHallModel.Singleton.CurSelectSubGame.PkgName == "com.solravan.ddz4p")
        {
            PlayControl.GetInstance()._script_playImg.ShowEmiByPos(1, msg);
        }
        else if (JYHallModel.Singleton.CurSelectSubGame.PkgName == "com.solravan.ddz")
        {
            PlayControlDDZ3P.GetInstance()._script_playImg.ShowEmiByPos(1, msg);
        }
        else if (JYHallModel.Singleton.CurSelectSubGame.PkgName == "com.solravan.ycddz")
        {
            PlayControl.GetInstance()._script_playImg.ShowEmiByPos(1, msg);
        }
    }

    public void ClickSendMsgByButton(GameObject msg)
    {

        Transform msgText = msg.transform.Find("Text");

        // A button without a Text child sends nothing and leaves the panel open.
        if (msgText == null)
        {
            return;
        }

        GameObject msgInfo = msgText.gameObject;

        WPServer_HALL_UserChat _sendChat = new WPServer_HALL_UserChat();

        _sendChat.r = 0;
        _sendChat.g = 0;
        _sendChat.b = 0;
        _sendChat._srcUser = HallLogic.m_selfinfo.dwUserID;
        // The message is whatever the button's label shows, as filled in by InitMsgLineWithList.
        _sendChat.ChatString = msgInfo.transform.GetComponent<Text>().text;

        RoomModule.Singleton.SendMsgUnknownStruct(_sendChat, 4, 86);

        GameObject.Destroy(this.transform.gameObject);

        if (JYHallModel.Singleton.CurSelectSubGame.PkgName == "com.solravan.ddz4p")
        {
            // Text messages are echoed with ShowChatMsgByPos, while ClickSendMsg uses ShowEmiByPos
            // for the same position.
            PlayControl.GetInstance()._script_playImg.ShowChatMsgByPos(1,_sendChat.ChatString);
        }
        else if (JYHallModel.Singleton.CurSelectSubGame.PkgName == "com.solravan.ddz")
        {
            PlayControlDDZ3P.GetInstance()._script_playImg.ShowChatMsgByPos(1, _sendChat.ChatString);
        }
        else if (JYHallModel.Singleton.CurSelectSubGame.PkgName == "com.solravan.ycddz")
        {
            PlayControl.GetInstance()._script_playImg.ShowChatMsgByPos(1, _sendChat.ChatString);
        }
    }

}

/// <summary>
/// Lazily created singleton: GetInstance builds it on first call, and the constructor fills every
/// phrase list and the emoji map once.
/// </summary>
class ChatMessageConfig
{
    public bool _bChatType;
    protected Dictionary<string, string> Msg_Face;

    public List<string> Msg_List_DDZ;
    public List<string> Msg_List_GP;
    public List<string> Msg_List_NJMJ;

    private ChatMessageConfig()
    {
        Msg_Face = new Dictionary<string, string>();

        Msg_List_DDZ = new List<string>();
        Msg_List_GP = new List<string>();
        Msg_List_NJMJ = new List<string>();


        #region 初始化聊天emi信息

        #region 快速聊天信息
        //-----------跑得快---------------
        Msg_List_GP.Add("喂喂喂!!!太阳要下山了!!!");
        Msg_List_GP.Add("不敢出手，你怕了吗？");
        Msg_List_GP.Add("牌好，心情就好。");
        Msg_List_GP.Add("技术再好也敌不过牌差呀。");
        Msg_List_GP.Add("没法过了，拼了。");
        Msg_List_GP.Add("哎呀，打错牌了！");

        //-----------斗地主-------------
        Msg_List_DDZ.Add("喂喂喂!!!太阳要下山了!!!");
        Msg_List_DDZ.Add("还不炸？留着下蛋吗？");
        Msg_List_DDZ.Add("这牌打得漂亮！");
        Msg_List_DDZ.Add("拜托，有你这么玩牌的吗？");
        Msg_List_DDZ.Add("哎呀，不好意思，打错牌了！");
        Msg_List_DDZ.Add("稳住，我们能赢！");

        //-------------南京麻将-------------
        Msg_List_NJMJ.Add("不要走，决战到天明！");
        Msg_List_NJMJ.Add("喂喂喂!!!太阳要下山了!!!");
        Msg_List_NJMJ.Add("和你打牌真是太愉快了！");
        Msg_List_NJMJ.Add("悠着点，让我摸张花吧！");
        Msg_List_NJMJ.Add("技术在好也抵不过牌差呀!");
        Msg_List_NJMJ.Add("小心点儿，别点炮哦！");

        #endregion
        //---------表情图片映射信息-----------
        Msg_Face.Add("/bye", "ChatPanel_Emoji_Bye");
        Msg_Face.Add("/:P", "ChatPanel_Emoji_Tongue");
        Msg_Face.Add("/xx", "ChatPanel_Emoji_Beat");
        Msg_Face.Add("/:)", "ChatPanel_Emoji_Smile");
        Msg_Face.Add("/dig", "ChatPanel_Emoji_Dig");
        Msg_Face.Add("/:@", "ChatPanel_Emoji_Angry");
        Msg_Face.Add("/?", "ChatPanel_Emoji_Doubt");
        Msg_Face.Add("/]-|", "ChatPanel_Emoji_Contempt");
        Msg_Face.Add("/8-)", "ChatPanel_Emoji_Complacent");
        Msg_Face.Add("/:!", "ChatPanel_Emoji_Terrified");
        Msg_Face.Add("/:[", "ChatPanel_Emoji_Cry");
        Msg_Face.Add("/wipe", "ChatPanel_Emoji_Wipe");
        Msg_Face.Add("/;@", "ChatPanel_Emoji_Faint");
        Msg_Face.Add("/handclap", "ChatPanel_Emoji_Handclap");
        Msg_Face.Add("/:B", "ChatPanel_Emoji_Lust");
        Msg_Face.Add("/:D", "ChatPanel_Emoji_Teeth");



        #endregion

    }

    static ChatMessageConfig instance = null;
    public static ChatMessageConfig GetInstance()
    {
        if (instance == null)
        {
            instance = new ChatMessageConfig();
        }
        return instance;
    }

    public bool getEmiByStr(string temp)
    {
        // Exact, case-sensitive match: "/:p" is not found though "/:P" is.
        if (Msg_Face.ContainsKey(temp))
        {
            return true;
        }
        return false;
    }

    public string getEmiName(string temp)
    {
        if (Msg_Face.ContainsKey(temp))
        {
            return Msg_Face[temp];

        }
        // Unknown codes yield null rather than throwing, so the caller must handle null.
        return null;
    }



}
