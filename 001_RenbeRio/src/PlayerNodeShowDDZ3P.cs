/*
 * Draws per-seat overlays on the table: call-score and action images under the seat's "CardPlay"
 * node, and short-lived emoji and chat bubbles under that seat's node inside "ChatNode". CardPlay
 * lookups take a 1-based seat, while the chat methods index PlayControlDDZ3P's StationNode with
 * pos directly. Each show method first destroys earlier children with the same name, so a seat
 * keeps at most one overlay of each kind, then builds a fresh one. Emoji and chat bubbles remove
 * themselves after three seconds through HelperTimer and share the _IS_SHOWING_MSG flag.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using RenbeRio.Manager;
using RenbeRio;
using RenbeRio.Helper;


using Eldeto.Common;

public class PlayerNodeShowDDZ3P : MonoBehaviour
{
    /// <summary>
    /// Set true when an emoji or chat bubble appears and back to false when its 3-second timer
    /// fires; both kinds share this flag, so the first timer to fire clears it even while another
    /// bubble is still up.
    /// </summary>
    public bool _IS_SHOWING_MSG = false;

    /// <summary>
    /// Read as actType[act - 1] in ShowPlayerAct, so act values 1 to 4 select these sprite names;
    /// for example act 3 gives "double".
    /// </summary>
    string[] actType = new string[4] { "bujiao", "buchu", "double", "nodouble" };
    private void Start()
    {
    }

    /// <summary>
    /// Removes only the "PlayAct" image from a seat and returns quietly when the seat node is not
    /// found. Unity's Destroy takes effect at the end of the frame, so childCount and the indices
    /// stay stable inside the loop.
    /// </summary>
    public void ClearPlayerNodeImg(int pos)
    {
        // pos is 1-based: seat 1 looks up "CardPlay0".
        string playName = string.Format("CardPlay{0}", pos - 1);
        GameObject playerObj = GameObject.Find(playName);
        if (!playerObj)
        {
            return;
        }
        
        for (int i = 0; i < playerObj.transform.childCount; i++)
        {
            if (playerObj.transform.GetChild(i).name == "PlayAct")
                UnityEngine.Object.Destroy(playerObj.transform.GetChild(i).gameObject);
        }
    }
    /// <summary>
    /// Like ClearPlayerNodeImg but also removes played "Card" objects; there is no null check here,
    /// so the seat node must exist.
    /// </summary>
    public void ClearPlayerCall(int pos)
    {
        string playName = string.Format("CardPlay{0}", pos - 1);
        GameObject playerObj = GameObject.Find(playName);
        for (int i = 0; i < playerObj.transform.childCount; i++)
        {
            if ((playerObj.transform.GetChild(i) as Transform).name == "Card" || (playerObj.transform.GetChild(i) as Transform).name == "PlayAct")
                UnityEngine.Object.Destroy((playerObj.transform.GetChild(i) as Transform).gameObject);
        }
    }

    // 显示几分
    public void ShowPlayerCallImg(int pos, int CallScore)
    {
        // Played cards and any earlier label are cleared first, so the score image replaces
        // whatever the seat showed.
        string playName = string.Format("CardPlay{0}", pos - 1);
        GameObject playerObj = GameObject.Find(playName);
        for (int i = 0; i < playerObj.transform.childCount; i++)
        {
            if ((playerObj.transform.GetChild(i) as Transform).name == "Card" || (playerObj.transform.GetChild(i) as Transform).name == "PlayAct")
                UnityEngine.Object.Destroy((playerObj.transform.GetChild(i) as Transform).gameObject);
        }

        // The Image component is created together with the object; raycastTarget is turned off so
        // the label does not take clicks meant for UI beneath it.
        GameObject img_act = new GameObject("PlayAct", new Type[] { typeof(Image) });
        Image img = img_act.GetComponent<Image>();
        img_act.GetComponent<Image>().raycastTarget = false;

        // Parenting comes before the local scale and position so both are relative to the seat
        // node; SetAsFirstSibling draws the label behind the seat's other children.
        img_act.transform.SetParent(playerObj.transform);
        img_act.transform.localScale = new Vector3(1f, 1f, 1f);
        img_act.transform.localPosition = Vector3.zero;
        img_act.transform.SetAsFirstSibling();
        // The sprite name comes from the score, e.g. CallScore 2 gives "point_2"; SetNativeSize
        // then sizes the image to that sprite.
        img.sprite = PlayControlDDZ3P.GetInstance().OtherImage.Get(string.Format("point_{0}", CallScore));
        img.SetNativeSize();
        img_act.SetActive(true);
    }

    /// <summary>
    /// Same build as ShowPlayerCallImg, except the sprite name comes from actType.
    /// </summary>
    public void ShowPlayerAct(int pos, int act)
    {
        string playName = string.Format("CardPlay{0}", pos - 1);
        GameObject playerObj = GameObject.Find(playName);
        for (int i = 0; i < playerObj.transform.childCount; i++)
        {
            if ((playerObj.transform.GetChild(i) as Transform).name == "Card" || (playerObj.transform.GetChild(i) as Transform).name == "PlayAct")
                UnityEngine.Object.Destroy((playerObj.transform.GetChild(i) as Transform).gameObject);
        }

        GameObject img_act = new GameObject("PlayAct", new Type[] { typeof(Image) });
        Image img = img_act.GetComponent<Image>();
        img_act.GetComponent<Image>().raycastTarget = false;

        img_act.transform.SetParent(playerObj.transform);
        img_act.transform.localScale = new Vector3(1f, 1f, 1f);
        img_act.transform.localPosition = Vector3.zero;
        img_act.transform.SetAsFirstSibling();
        // act 2 reads actType[1] and loads the "buchu" sprite.
        img.sprite = PlayControlDDZ3P.GetInstance().OtherImage.Get(string.Format("{0}", actType[act - 1]));
        img.SetNativeSize();
        img_act.SetActive(true);
    }


    /// <summary>
    /// 头内容显示表情
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="emi"></param>
    public void ShowEmiByPos(int pos,string emi)
    {
        // An emoji string the config does not know leaves both the scene and the flag untouched.
        if (!ChatMessageConfig.GetInstance().getEmiByStr(emi))
        {
            return;
        }
        _IS_SHOWING_MSG = true;
        GameObject chatObj = GameObject.Find("ChatNode");
        // The seat's chat node is found through StationNode[pos], with no pos - 1 shift.
        GameObject from1 = chatObj.transform.Find(PlayControlDDZ3P.GetInstance().StationNode[pos]).gameObject;
        GameObject fromNode = from1.transform.Find("EmiFace").gameObject;



        for (int i = 0; i < fromNode.transform.childCount; i++)
        {
            if ((fromNode.transform.GetChild(i) as Transform).name == "Emi")
                UnityEngine.Object.Destroy((fromNode.transform.GetChild(i) as Transform).gameObject);
        }


        GameObject _prefab = Resources.Load(string.Format("ChatPanel/EmojiPrefabs/{0}", ChatMessageConfig.GetInstance().getEmiName(emi))) as GameObject;
        GameObject Emi_ = UnityEngine.Object.Instantiate(_prefab, Vector3.zero, new Quaternion(0, 0, 0, 0)) as GameObject;
        Emi_.transform.SetParent(fromNode.transform);
        Emi_.transform.localScale = Vector3.one;
        Emi_.transform.localPosition = Vector3.zero;
        // Named "Emi" so the cleanup loop above finds it on the next call.
        Emi_.name = "Emi";
        Emi_.transform.SetAsLastSibling();
        // After three seconds this instance is destroyed and the flag cleared; ShowChatMsgByPos
        // passes the same "EmiAct" key.
        HelperTimer.Wait(3, () =>
        {
            UnityEngine.Object.Destroy(Emi_);
            _IS_SHOWING_MSG = false;
        }, "EmiAct");

    }
    /// <summary>
    /// 头内容显示聊天信息
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="msg"></param>
    public void ShowChatMsgByPos(int pos, string msg)
    {
        _IS_SHOWING_MSG = true;
        GameObject chatObj = GameObject.Find("ChatNode");
        GameObject from1 = chatObj.transform.Find(PlayControlDDZ3P.GetInstance().StationNode[pos]).gameObject;
        GameObject fromNode = from1.transform.Find("MsgNode").gameObject;



        for (int i = 0; i < fromNode.transform.childCount; i++)
        {
            if ((fromNode.transform.GetChild(i) as Transform).name == "MsgShow")
                UnityEngine.Object.Destroy((fromNode.transform.GetChild(i) as Transform).gameObject);
        }


        GameObject _prefab = Resources.Load("Prefebs/MsgShow") as GameObject;
        GameObject msg_ = UnityEngine.Object.Instantiate(_prefab, Vector3.zero, new Quaternion(0, 0, 0, 0)) as GameObject;
        msg_.transform.SetParent(fromNode.transform);
        msg_.transform.localScale = Vector3.one;
        msg_.transform.localPosition = Vector3.zero;
        // Named "MsgShow" so the cleanup loop finds it on the next call.
        msg_.name = "MsgShow";
        msg_.transform.SetAsLastSibling();

        Transform child = msg_.transform.Find("Text");
        Text l_text = child.GetComponent<Text>();
        l_text.text = msg;
        // The seat number goes to MsgShowerFix.FixWidthDDZ3P; only seat 2 additionally gets
        // RotateHorSelf.
        MsgShowerFix mf = msg_.GetComponent<MsgShowerFix>();
        mf.FixWidthDDZ3P(pos);
        if (pos == 2)
        {
            mf.RotateHorSelf();
        }
        HelperTimer.Wait(3, () =>
        {
            UnityEngine.Object.Destroy(msg_);
            _IS_SHOWING_MSG = false;
        }, "EmiAct");

    }

}
