/*
 * Draws per-seat overlays on the table: call-score and action images under objects named
 * "CardPlay{pos-1}", and timed emoji and text bubbles under a seat's station in ChatNode. Each
 * show method first destroys the earlier overlay of the same name under its target, so one overlay
 * per slot remains. The chat methods set _IS_SHOWING_MSG and clear it from a three second
 * HelperTimer callback that also destroys the bubble. Card places take a 1-based pos, while chat
 * methods use pos directly as an index into StationNode.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using RenbeRio.Helper;

public class PlayerNodeShow : MonoBehaviour
{
    /// <summary>
    /// Indexed by act - 1 in ShowPlayerAct, so act values 1 to 4 map to these sprite keys in order.
    /// </summary>
    private string[] actType = 
    {
        "bujiao",
        "buchu",
        "double",
        "nodouble",
    };

    /// <summary>
    /// Set when a chat bubble or emoji is shown and reset by the three second timer callback that
    /// removes it.
    /// </summary>
    public bool _IS_SHOWING_MSG = false;

	// Use this for initialization
	void Start () 
    {
	
	}

    //position: 1,2,3,4  seat:0,1,2,
    public void ClearPlayerNodeImg(int pos)
    {
        // pos is 1-based, so pos 1 looks up "CardPlay0".
        string path = string.Format("CardPlay{0}", pos - 1);
        GameObject CardPlace = GameObject.Find(path);
        // When no such place exists, nothing is cleared.
        if (CardPlace)
        {
            // Unity's Destroy takes effect at the end of the frame, so childCount and the child
            // indices stay stable while this loop runs.
            for (int i = 0; i < CardPlace.transform.childCount; i++)
            {
                if (CardPlace.transform.GetChild(i).name == "PlayAct")
                    Destroy(CardPlace.transform.GetChild(i).gameObject);
            }
        }
    }

    /// <summary>
    /// Removes both played cards ("Card") and action images ("PlayAct") from the seat's place.
    /// </summary>
    public void ClearPlayerCall(int pos)
    {
        string path = string.Format("CardPlay{0}", pos - 1);
        GameObject CardPlace = GameObject.Find(path);
        for (int i = 0; i < CardPlace.transform.childCount; i++)
        {
            if (CardPlace.transform.GetChild(i).name == "Card" || CardPlace.transform.GetChild(i).name == "PlayAct")
                Destroy(CardPlace.transform.GetChild(i).gameObject);
        }
    }

    //叫分动画方案
    public void ShowPlayerCallImg(int pos,int CallScore)
    {
        string path = string.Format("CardPlay{0}",pos - 1);
        GameObject CardPlace = GameObject.Find(path);
        for (int i = 0; i < CardPlace.transform.childCount; i++)
        {
            if (CardPlace.transform.GetChild(i).name == "Card" || CardPlace.transform.GetChild(i).name == "PlayAct")
                Destroy(CardPlace.transform.GetChild(i).gameObject);
        }
        // Named "PlayAct" so the clear methods can find it later; raycastTarget is turned off so
        // the image does not catch clicks meant for what lies beneath.
        GameObject cardAct = new GameObject("PlayAct", typeof(Image));
        Image img = cardAct.GetComponent<Image>();
        (cardAct.GetComponent<Image>()).raycastTarget = false;
        cardAct.transform.SetParent(CardPlace.transform);
        cardAct.transform.localScale = new Vector3(1, 1, 1);
        cardAct.transform.localPosition = Vector3.zero;
        // Placed first among its siblings so it renders behind the place's other children.
        cardAct.transform.SetAsFirstSibling();
        // The sprite key is built from the score, e.g. CallScore 2 gives "point_2".
        img.sprite = PlayControl.GetInstance().OtherImage.Get(string.Format("point_{0}", CallScore));
        img.SetNativeSize();
        cardAct.SetActive(true);
    }

    //出牌动画方案
    public void ShowPlayerAct(int pos,int  act)
    {
        string path = string.Format("CardPlay{0}", pos - 1);
        GameObject CardPlace = GameObject.Find(path);
        for (int i = 0; i < CardPlace.transform.childCount; i++)
        {
            if (CardPlace.transform.GetChild(i).name == "Card" || CardPlace.transform.GetChild(i).name == "PlayAct")
            {
                RenbeRio.DebugLog.LogErr("Clear Player Call");
                Destroy(CardPlace.transform.GetChild(i).gameObject);
            }
        }
        GameObject cardAct = new GameObject("PlayAct", typeof(Image));
        Image img = cardAct.GetComponent<Image>();
        (cardAct.GetComponent<Image>()).raycastTarget = false;
        cardAct.transform.SetParent(CardPlace.transform);
        cardAct.transform.localScale = new Vector3(1, 1, 1);
        cardAct.transform.localPosition = Vector3.zero;
        cardAct.transform.SetAsFirstSibling();
        // e.g. act 2 picks the "buchu" sprite.
        img.sprite = PlayControl.GetInstance().OtherImage.Get(string.Format("{0}", actType[act - 1]));
        img.SetNativeSize();

        cardAct.SetActive(true);
    }

    //聊天动画方案//显示表情
    public void ShowEmiByPos(int pos, string emi)
    {
        // An emoji string the config does not know is ignored before any state changes.
        if (!ChatMessageConfig.GetInstance().getEmiByStr(emi))
            return;
        _IS_SHOWING_MSG = true;
        GameObject chatNode = GameObject.Find("ChatNode");
        // pos is an index into StationNode, which names the child of ChatNode that holds that
        // seat's chat slots.
        GameObject ChatPos = chatNode.transform.Find(PlayControl.GetInstance().StationNode[pos]).gameObject;
        GameObject EmiPos = ChatPos.transform.Find("EmiFace").gameObject;

        //清除节点上的表情信息
        for (int i = 0; i < EmiPos.transform.childCount; i++)
        {
            if (EmiPos.transform.GetChild(i).name == "Emi")
                Destroy(EmiPos.transform.GetChild(i).gameObject);
        }
        // The prefab path comes from the emoji's configured name under ChatPanel/EmojiPrefabs.
        GameObject Emi = Resources.Load(string.Format("ChatPanel/EmojiPrefabs/{0}", ChatMessageConfig.GetInstance().getEmiName(emi))) as GameObject;
        //新建一个gameobj放到节点上
        GameObject Emi_ = Instantiate(Emi, Vector3.zero, new Quaternion(0, 0, 0, 0)) as GameObject;
        Emi_.transform.SetParent(EmiPos.transform);
        Emi_.transform.localScale = Vector3.one;
        Emi_.transform.localPosition = Vector3.zero;
        Emi_.name = "Emi";
        Emi_.transform.SetAsLastSibling();

        // The timer id "EmiAct" is the same one the text bubbles use.
        HelperTimer.Wait(3f, delegate()
        {
            Destroy(Emi_);
            this._IS_SHOWING_MSG = false;
        }, "EmiAct");
    }


    //显示文字
    public void ShowChatMsgByPos(int pos, string msg)
    {
        _IS_SHOWING_MSG = true;
        GameObject chatNode = GameObject.Find("ChatNode");
        GameObject ChatPos = chatNode.transform.Find(PlayControl.GetInstance().StationNode[pos]).gameObject;
        GameObject MsgPos = ChatPos.transform.Find("MsgNode").gameObject;

        //清除节点上的文字信息
        for (int i = 0; i < MsgPos.transform.childCount; i++)
        {
            if (MsgPos.transform.GetChild(i).name == "MsgShow")
                Destroy(MsgPos.transform.GetChild(i).gameObject);
        }
        GameObject MsgShow = Resources.Load(string.Format("Prefebs/MsgShow")) as GameObject;
        //新建一个gameobj放到节点上
        GameObject msg_ = Instantiate(MsgShow, Vector3.zero, new Quaternion(0, 0, 0, 0)) as GameObject;
        msg_.transform.SetParent(MsgPos.transform);
        msg_.transform.localScale = Vector3.one;
        msg_.transform.localPosition = Vector3.zero;
        msg_.name = "MsgShow";
        msg_.transform.SetAsLastSibling();

        Text t = msg_.transform.Find("Text").GetComponent<Text>();
        t.text = msg;
        MsgShowerFix showFix = msg_.GetComponent<MsgShowerFix>();
        // FixWidth sizes the bubble for the seat; the bubbles for seats 2 and 3 are also flipped
        // horizontally.
        showFix.FixWidth(pos);
        if (pos == 2 || pos == 3)
        {
            showFix.RotateHorSelf();
        }

        HelperTimer.Wait(3f, delegate()
        {
            Destroy(msg_);
            this._IS_SHOWING_MSG = false;
        }, "EmiAct");
        
    }
}
