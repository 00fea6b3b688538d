/*
 * Shows and removes the ready button and the per-seat "ready" hints. All of them are spawned from
 * Resources prefabs under the scene's PanelRoot and held in static fields. Prepare creates the
 * button at most once and sets its click to send the Prepare message to PanelRoot. PrepareAction,
 * which autoStart also reaches, records the time, sends the ready message through CommModule and
 * removes the button. showPreparedHint adds one hint per seat at that player's header position,
 * and completePrepare or ini clear the button and all hints.
 */
using UnityEngine;
using Eldeto.Common;
using Eldeto.Game.MaJiang.Base;

/// <summary>
/// 准备：准备按钮（带自动离开倒计时 PrepareLeaveTime）、各家“已准备”的提示和服务费提示。
/// </summary>
public class PrepareUtil
{
    private static GameObject PrepareButton;
    /// <summary>
    /// One slot per seat, indexed by the SitDirection value, so a seat holds at most one hint.
    /// </summary>
    private static GameObject[] PreparedHints = new GameObject[4];

    /// <summary>
    /// 上次点准备的时间（Time.time），没有点过为 0
    /// </summary>
    public static float LastPreTime = 0;

    public static void ini()
    {
        GameObject.Destroy(PrepareButton);
        PrepareButton = null;
        hidePreparedHint();
        LastPreTime = 0;
    }

    /// <summary>
    /// 本家还没准备（且不是观战）时显示准备按钮，点击由 PanelRoot 上的 GameButtonMessager.Prepare 处理。
    /// </summary>
    public static void Prepare()
    {
        // CurrentIdx selects the local player's entry. When that entry is null, the button is
        // still shown unless the player is only watching.
        UserInfo self = GamingData.CardPlayers[(int)GamingData.CurrentIdx];
        if (GamingData.WatchMark == GamingData.WatchType.WATCH || (self != null && self.prepared))
        {
            return;
        }
        // Repeated calls while the button exists create no second button.
        if (PrepareButton != null)
        {
            return;
        }
        GameObject PanelRoot = GameObject.Find("PanelRoot");
        GameObject temp = (GameObject)Resources.Load("Prefabs/Game/PrepareButton", typeof(GameObject));
        GameObject obj = (GameObject)GameObject.Instantiate(temp);
        // Without a PanelRoot the button stays at the scene root and its click target below is
        // null.
        if (PanelRoot != null)
        {
            obj.transform.parent = PanelRoot.transform;
        }
        // Setting transform.parent keeps the world transform and so changes the local values;
        // copying the prefab's scale and position afterwards restores them.
        obj.transform.localScale = temp.transform.localScale;
        obj.transform.localPosition = temp.transform.localPosition;
        UIButtonMessage msg = obj.GetComponent<UIButtonMessage>();
        if (msg != null)
        {
            msg.target = PanelRoot;
            msg.functionName = "Prepare";
            msg.trigger = UIButtonMessage.Trigger.OnClick;
        }
        PrepareButton = obj;
    }

    /// <summary>
    /// 点准备：告诉服务器本家已准备，收起准备按钮。
    /// </summary>
    public static void PrepareAction()
    {
        // LastPreTime stays 0 until this runs, and ini sets it back to 0.
        LastPreTime = Time.time;
        CommModule.Singleton.SendIAmReady();
        GameObject.Destroy(PrepareButton);
        PrepareButton = null;
    }

    /// <summary>
    /// 设置了自动开始时直接准备。
    /// </summary>
    public static void autoStart()
    {
        if (GameMain.IsAutoStart)
        {
            PrepareAction();
        }
    }

    /// <summary>
    /// 牌局开始：收起准备按钮和所有“已准备”提示。
    /// </summary>
    public static void completePrepare()
    {
        GameObject.Destroy(PrepareButton);
        PrepareButton = null;
        hidePreparedHint();
    }

    /// <summary>
    /// 在该玩家头像处显示“已准备”。不在本桌的玩家不显示。
    /// </summary>
    public static void showPreparedHint(long uid)
    {
        if (!GamingData.ExistUserById((uint)uid))
        {
            return;
        }
        SitDirection sit = GamingData.GetSitById((uint)uid);
        // The seat value is also the slot index, so a seat gets no second hint until
        // HideOnePreparedHint clears its slot.
        int index = (int)sit;
        if (PreparedHints[index] != null)
        {
            return;
        }
        GameObject PanelRoot = GameObject.Find("PanelRoot");
        GameObject temp = (GameObject)Resources.Load("Prefabs/Game/PreparedHint", typeof(GameObject));
        GameObject obj = (GameObject)GameObject.Instantiate(temp);
        if (PanelRoot != null)
        {
            obj.transform.parent = PanelRoot.transform;
        }
        obj.transform.localScale = temp.transform.localScale;
        // The hint's position uses the translated direction, while the slot above uses the
        // untranslated seat.
        obj.transform.localPosition = UserHeaderUtil.GetGamingHeaderPos(GamingData.translateTheDir(sit));
        PreparedHints[index] = obj;
    }

    public static void hidePreparedHint()
    {
        for (int i = 0; i < PreparedHints.Length; i++)
        {
            HideOnePreparedHint(i);
        }
    }

    public static void HideOnePreparedHint(int index)
    {
        GameObject.Destroy(PreparedHints[index]);
        PreparedHints[index] = null;
    }

    public static void ShowServiceFee(int fee)
    {
        // Example: a fee of 0 shows the no-fee text, and a fee of 5 shows the per-round text with
        // 5 filled in.
        string message = (fee == 0) ? "本桌不收取服务费" : string.Format("本桌每局收取服务费{0}", fee);
        PopMessageUtil.showPopMessage(message, 1);
    }
}
