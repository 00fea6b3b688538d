/*
 * Drives the claim button panel shown when the local player may peng, gang or hu. ShowPanel stores
 * the server's operation flags and builds the panel. Each button handler reads those stored flags,
 * sends the matching request through MaJiangGameModule, calls Robot.Show(..., false) and destroys
 * the panel, so ShowPanel must run before any handler. A gang with several candidate tiles opens a
 * chooser and sets showGangSelect, which clearGangState uses to close it. ini resets all three
 * static fields.
 */
using Eldeto.Game.MaJiang.Base;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ButtonPanelUtil
{
    private static GameObject ButtonPanel;
    private static MsgMjOperFlag mjOperFlagMsg;
    private static bool showGangSelect = false;

    public static void ini()
    {
        mjOperFlagMsg = null;
        showGangSelect = false;
        GameObject.Destroy(ButtonPanel);
        ButtonPanel = null;
    }
    //---创建按钮面板界面，当用户有操作时弹出---
    public static void ShowPanel(MsgMjOperFlag mmjOperFlagMsg)
    {
        mjOperFlagMsg = (MsgMjOperFlag)mmjOperFlagMsg;

        // The flags keep the order peng, gang, ting, hu, and ShowPanel(bool[]) reads them by these
        // indices.
        bool[] state = { mjOperFlagMsg.IsCanPeng, mjOperFlagMsg.IsCanGang, mjOperFlagMsg.IsCanTing, mjOperFlagMsg.IsCanHu };
        if (mjOperFlagMsg.IsCanPeng || mjOperFlagMsg.IsCanGang || mjOperFlagMsg.IsCanTing || mjOperFlagMsg.IsCanHu)
        {
            // When GamingData.WatchMark is 2, the panel is hidden even if actions are available.
            if (GamingData.WatchMark != 2)
            {
                MjUICardType playedCard = mjOperFlagMsg.PlayedCard;
                ShowPanel(state);

            }
            else
            {
                hidePanel();
            }
        }
        else
        {
            hidePanel();
        }
    }

    public static void ShowPanel(bool[] states)
    {
        // The panel is rebuilt from scratch on each call. The old instance is destroyed and a new
        // prefab copy is placed under PanelRoot at (266, -170, -20).
        GameObject.Destroy(ButtonPanel);

        int step = 60;
        GameObject gameObject = GameObject.Find("PanelRoot");
        GameObject prefabObj = (GameObject)Resources.Load("Prefabs/Game/ButtonPanel");
        GameObject buttonPanelObj = (GameObject)GameObject.Instantiate(prefabObj);
        buttonPanelObj.transform.parent = gameObject.transform;
        buttonPanelObj.transform.localScale = prefabObj.transform.localScale;
        buttonPanelObj.transform.localPosition = new Vector3(266.0f, -170.0f, -20);

        CheckButtonState(buttonPanelObj, "PengButton", states[0], "peng_n");
        CheckButtonState(buttonPanelObj, "GangButton", states[1], "gang_n");

        CheckButtonState(buttonPanelObj, "HuButton", states[3], "hu_n");

        //--自己并没有碰或杠的权限，只有过或胡权限才做处理--

        if (ChaHuUtil.IsSelfHu && !states[0] && !states[1])
        {
            UIButton passButton = buttonPanelObj.transform.Find("PassButton").GetComponent<UIButton>();
            passButton.gameObject.SetActive(false);
        }

        // Visible buttons are laid out right to left in steps of 120 from x = 60. Peng keeps its
        // prefab position but still uses a slot. With peng, gang and hu, step goes from 60 to -60,
        // gang sits at -60, step goes to -180 and hu sits at -180. With hu alone, hu sits at 60.
        if (states[0])
        {
            step -= 120;
        }
        if (states[1])
        {
            UIButton gangButton = buttonPanelObj.transform.Find("GangButton").GetComponent<UIButton>();
            gangButton.transform.localPosition = new Vector3(step, 0.0f, 0.0f);
            step -= 120;
        }
        if (states[3])
        {
            UIButton huButton = buttonPanelObj.transform.Find("HuButton").GetComponent<UIButton>();
            huButton.transform.localPosition = new Vector3(step, 0.0f, 0.0f);
        }

        ButtonPanel = buttonPanelObj;
        ButtonPanel.SetActive(true);
    }
    //检测button的状态
    public static void CheckButtonState(GameObject buttonPanel, string name, bool state, string disableSprite)
    {
        UIButton gangButton = buttonPanel.transform.Find(name).GetComponent<UIButton>();
        if (!state)
        {
            gangButton.gameObject.SetActive(false);
        }
        else {
            gangButton.gameObject.SetActive(true);
        }

    }
    //send event to server
    public static void PengAction()
    {
        MsgMjUserPeng msgMjUserPeng = new MsgMjUserPeng();
        // The tile claimed is the PlayedCard from the message stored by the last ShowPanel.
        msgMjUserPeng.OperCard = mjOperFlagMsg.PlayedCard;
        MaJiangGameModule.Instance.SendMsg(msgMjUserPeng);
        Robot.Show(GamingData.CurrentIdx, false);
        hidePanel();
    }
    //send event to server

    public static void GangAction()
    {
        Robot.Show(GamingData.CurrentIdx, false);
        Dictionary<MjBaseDef, MjUICardList> OperCards = mjOperFlagMsg.OperCards;
        printDictionary(OperCards);
        // An MJ_MAX_USER entry means a gang on the played card, which is sent without asking which
        // tile. Otherwise the an and bu candidates decide the path.
        if (OperCards.ContainsKey(MjBaseDef.MJ_MAX_USER))
        {
            MsgMjUserGang msgMjUserGang = new MsgMjUserGang();
            msgMjUserGang.GangOper = MjBaseDef.MJ_MAX_USER;
            msgMjUserGang.OperCard = mjOperFlagMsg.PlayedCard;
            MaJiangGameModule.Instance.SendMsg(msgMjUserGang);
            hidePanel();
        }
        else
        {
            MjUICardList an = null;
            MjUICardList bu = null;
            if (OperCards.ContainsKey(MjBaseDef.MJ_GRABTYPE_GANG_AN))
            {
                an = OperCards[MjBaseDef.MJ_GRABTYPE_GANG_AN];
            }
            if (OperCards.ContainsKey(MjBaseDef.MJ_GRABTYPE_GANG_MX))
            {
                bu = OperCards[MjBaseDef.MJ_GRABTYPE_GANG_MX];
            }
            // In the merged array, an candidates come before bu candidates. With exactly one tile
            // the gang is sent at once. Any other count, empty included, opens PaiOperation.Gang's
            // chooser, and showGangSelect marks it as open.
            MaJiangPai[] gangpais = merge(an, bu);
            if (gangpais.Length == 1)
            {
                //直接杠牌
                GangAction(gangpais[0]);
            }
            else
            {
                //gang对话框
                PaiOperation.Gang(gangpais);
                showGangSelect = true;
            }
        }
    }

    //for debug
    public static void printDictionary(Dictionary<MjBaseDef, MjUICardList> OperCards)
    {
        foreach (KeyValuePair<MjBaseDef, MjUICardList> entry in OperCards)
        {
            MjUICardList mjUICardList = entry.Value;
            for (int i = 0; i < mjUICardList.Length; i++)
            {
            }
        }
    }
    /// <summary>
    /// Closes the chooser only if GangAction opened it, so the call does nothing when no chooser is
    /// open.
    /// </summary>
    public static void clearGangState()
    {
        if (showGangSelect)
        {
            PaiOperation.EndGang();
            showGangSelect = false;
        }
    }
    //杠牌逻辑
    public static void GangAction(MaJiangPai pai)
    {
        MsgMjUserGang msgMjUserGang = new MsgMjUserGang();

        List<MaJiangPai> handCards = GamingData.CardPlayers[(int)GamingData.CurrentIdx].pai.shouzhong.MjList;
        // The gang type is decided locally: isAnGang on the local hand selects GANG_AN, and
        // anything else is sent as GANG_MX.
        bool isAnGang = MaJiangPaiListUtil.isAnGang(handCards, pai);
        msgMjUserGang.OperCard = pai.Convert();
        //后台已经做了个人手中杠牌的动作处理
        if (isAnGang)
        {
            msgMjUserGang.GangOper = MjBaseDef.MJ_GRABTYPE_GANG_AN;

        }
        else
        {
            msgMjUserGang.GangOper = MjBaseDef.MJ_GRABTYPE_GANG_MX;
        }

        MaJiangGameModule.Instance.SendMsg(msgMjUserGang);
        // The chooser is closed along with the panel, so a tile picked from it leaves no dialog
        // behind.
        clearGangState();
        Robot.Show(GamingData.CurrentIdx, false);
        hidePanel();
    }

    //点击胡牌后向服务器发送消息
    public static void HuAction()
    {
        MsgMjUserHu msgMjUserHu = new MsgMjUserHu();
        msgMjUserHu.OperCard = mjOperFlagMsg.PlayedCard;
        MaJiangGameModule.Instance.SendMsg(msgMjUserHu);
        Robot.Show(GamingData.CurrentIdx, false);
        hidePanel();
    }

    //点击过后向服务器发送消息
    public static void PassAction()
    {
        // 清除杠牌状态(切换到正常状态)
        clearGangState();
        // The chooser was closed first, so a pass during tile selection does not leave it open.
        MsgMjUserCancelGrab msgMjUserCancelGrab = new MsgMjUserCancelGrab();
        MaJiangGameModule.Instance.SendMsg(msgMjUserCancelGrab);
        Robot.Show(GamingData.CurrentIdx, false);
        hidePanel();
    }

    public static void hidePanel()
    {
        // The reference is kept after destruction, and ShowPanel destroys it again before
        // rebuilding.
        GameObject.Destroy(ButtonPanel);
    }

    public static bool isEmpty(MjUICardList mjUICardList)
    {
        return (mjUICardList == null || mjUICardList.Length == 0);
    }

    //合并
    public static MaJiangPai[] merge(MjUICardList list_an, MjUICardList list_bu)
    {
        // Converts both lists into one MaJiangPai array, an first and then bu, each in its own
        // order. A null list adds nothing.
        ArrayList paiList = new ArrayList();
        addToList(paiList, list_an);
        addToList(paiList, list_bu);
        MaJiangPai[] paiArray = new MaJiangPai[paiList.Count];
        int j = 0;
        foreach (MaJiangPai pai in paiList)
        {
            paiArray[j] = pai;
            j++;
        }
        return paiArray;
    }

    //添加到list
    public static void addToList(ArrayList paiList, MjUICardList mjUICardList)
    {
        if (mjUICardList != null)
        {
            for (int i = 0; i < mjUICardList.Length; i++)
            {
                paiList.Add(MaJiangPai.Convert(mjUICardList[i]));
            }
        }
    }
}
