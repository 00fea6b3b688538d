/*
 * Handles the change-table button: OnClick checks the throttles and readiness, marks a change in
 * progress, greys the button and sends a find-seat request. It then waits for server replies
 * routed through HandleMsg, while Update enforces a 15-second timeout. The static LastChangeTime
 * is shared by every instance, so a button recreated within 0.4 seconds of a click starts
 * disabled. When the player's own come-in reply arrives, ChangeSuccess either treats a table of
 * four or more users as a failure or resets game state through InitAfterChangeDesk. Failures show
 * a dialog whose callback, ChangeFailed, exits the game.
 */
using Eldeto.Common;
using UnityEngine;

/// <summary>
/// 换桌
/// </summary>
public class ChangeDesk : MonoBehaviour
{
    /// <summary>
    /// Minimum gap in seconds, checked against both this class's LastChangeTime and
    /// PrepareUtil.LastPreTime, before another click is accepted or the button is re-enabled.
    /// </summary>
    public const float MIN_SPAN_SECONDS = 0.4f;

    private const string SPRITE_NAME_NORMAL = "change_desk";

    private const string SPRITE_NAME_PRESS = "change_desk_press";

    private UIImageButton ImgBtn;

    /// <summary>
    /// Static and overwritten by each Awake, so it refers to the most recently created button.
    /// </summary>
    public static ChangeDesk CurrentInstance = null;
    // 我的上一个房间ID
    public static ushort LastRoomId = 0;
    /// <summary>
    /// Stored exactly as received from the server, unlike HallLogic.curr_station, which
    /// HandleMeComeInRoomEX sets to this value minus one; DoReComeinRoom sends it back unchanged.
    /// </summary>
    public static byte LastRoomStation = 0;

    /// <summary>
    /// Seconds Update waits after a click, with no success or failure, before showing the failure
    /// dialog.
    /// </summary>
    private const int MAX_WAIT_SECONDS = 15;
    // 开始发送换位请求的时间
    private float m_BeginTime;

    // 最后发送换位请求的时间
    public static float LastChangeTime = 0;
    /// <summary>
    /// Set by OnClick and cleared by the timeout, by ChangeFailed, by ChangeSuccess and by the
    /// failure branches of HandleMsg.
    /// </summary>
    private bool m_IsDoing = false;

    public bool IsDoing
    {
        get { return m_IsDoing; }
    }

    /// <summary>
    /// If another instance's click was recent, the new button starts greyed out and Update
    /// re-enables it. For example, a click at t=10.0 and Awake at t=10.2 disables it, and the first
    /// Update after t=10.4 enables it. Otherwise any stale timestamp is cleared.
    /// </summary>
    private void Awake()
    {
        CurrentInstance = this;
        m_IsDoing = false;
        ImgBtn = this.gameObject.GetComponent<UIImageButton>();
        if (LastChangeTime > 0 && (Time.time - LastChangeTime) < MIN_SPAN_SECONDS)
        {
            this.ChangeButtonStatus(false);
        }
        else
        {
            LastChangeTime = 0;
        }
    }

    void Start()
    {

    }

    /// <summary>
    /// While a change is pending, Update only watches the timeout. The re-enable branch runs only
    /// when idle, so a pending request keeps the button disabled until a reply, the timeout or a
    /// failure arrives.
    /// </summary>
    void Update()
    {
        if (m_IsDoing)
        {
            if ((Time.time - m_BeginTime) > MAX_WAIT_SECONDS)
            {
                m_IsDoing = false;
                LastChangeTime = 0;
                Dialog.Show(GameMain.Get("change_desk_failed"), ChangeFailed);
            }
        }
        else
        {
            // LastChangeTime is zeroed after re-enabling, so this branch fires once per click.
            if (LastChangeTime > 0 && (Time.time - LastChangeTime) > MIN_SPAN_SECONDS)
            {
                this.ChangeButtonStatus(true);
                LastChangeTime = 0;
            }
        }
    }

    /// <summary>
    /// The guards run in order: a recent prepare action, a recent change, a change already pending,
    /// and all players prepared. Any one of them drops the click silently.
    /// </summary>
    void OnClick()
    {
        if (PrepareUtil.LastPreTime > 0 && ((Time.time - PrepareUtil.LastPreTime) < MIN_SPAN_SECONDS))
        {
            return;
        }
        if (LastChangeTime > 0 && ((Time.time - LastChangeTime) < MIN_SPAN_SECONDS))
        {
            return;
        }
        if (m_IsDoing)
        {
            return;
        }
        if (GamingData.IsAllPlayersPrepared())
        {
            return;
        }
        m_IsDoing = true;
        m_BeginTime = Time.time;
        // The shared timestamp is what lets a recreated instance's Awake see this click.
        LastChangeTime = Time.time;
        this.ChangeButtonStatus(false);

        this.FindNewSeat();
    }

    /// <summary>
    /// Sets both the normal and hover sprites, so hovering over the button never shows the other
    /// state's image. Disabling the UIImageButton component is what blocks clicks.
    /// </summary>
    protected void ChangeButtonStatus(bool canClick)
    {
        if (canClick)
        {
            ImgBtn.normalSprite = SPRITE_NAME_NORMAL;
            ImgBtn.hoverSprite = SPRITE_NAME_NORMAL;
            ImgBtn.target.spriteName = SPRITE_NAME_NORMAL;
            ImgBtn.enabled = true;
        }
        else
        {
            ImgBtn.normalSprite = SPRITE_NAME_PRESS;
            ImgBtn.hoverSprite = SPRITE_NAME_PRESS;
            ImgBtn.target.spriteName = SPRITE_NAME_PRESS;
            ImgBtn.enabled = false;
        }
    }

    /// <summary>
    /// 发送 我要找新位置？
    /// </summary>
    protected void FindNewSeat()
    {
        CommModule.ChangeTableEx(true);
        // The table user list is emptied right after the request, so IsLookOthers in ChangeSuccess
        // counts only entries added after this point.
        HallLogic.table_users.Clear();
    }

    protected void DoLeft()
    {
        RoomModule.Singleton.SendRoomLeft(0);
    }

    protected void DoReComeinRoom()
    {
        RoomModule.Singleton.SendComeinRoom(LastRoomId, LastRoomStation);
    }

    /// <summary>
    /// Used as a dialog callback; isOk is ignored, so either answer clears the pending state and
    /// exits the game.
    /// </summary>
    protected void ChangeFailed(bool isOk)
    {
        this.m_IsDoing = false;
        ChangeDesk.LastChangeTime = 0;
        Eldeto.Game.MaJiang.Base.MaJiangGameModule.Instance.ExitGame();
    }

    protected void ChangeSuccess()
    {
        this.m_IsDoing = false;
        // A table still holding four or more users is reported as a failed change rather than a
        // success.
        if (ChangeDesk.IsLookOthers())
        {
            Dialog.Show(GameMain.Get("change_desk_failed"), ChangeFailed);
            return;
        }
        this.ChangeButtonStatus(true);
        ChangeDesk.InitAfterChangeDesk();
    }

    /// <summary>
    /// 换桌成功后初始化
    /// </summary>
    public static void InitAfterChangeDesk()
    {
        // 给个 不可退出提示标记
        PrepareLeaveTime.LastGameEndTime = System.DateTime.Now;
        // Resets run in this order: game data, GameUtil data, counters, and GameUtil
        // re-initialisation. The clock is then destroyed, so Clock.ShowClock creates a new one,
        // because Unity's equality treats a destroyed component as null.
        GamingData.Init();
        GameUtil.clearData();
        Count.CleanAll();
        GameUtil.Init();
        if (Clock.Instance != null)
        {
            Destroy(Clock.Instance.gameObject);
        }
        Eldeto.Game.MaJiang.Base.MaJiangGameModule.Instance.ChangeDeskInit();
    }

    /// <summary>
    /// Returns true for the find-seat, left-room and server-cut messages. The come-in and
    /// come-in-failed branches act on the message but still reach the final return false.
    /// </summary>
    public bool HandleMsg(object msg)
    {
        if (msg is WP_WPServerFindSeatRes)
        {
            WP_WPServerFindSeatRes res = (WP_WPServerFindSeatRes)msg;
            // A room ID or station of zero means no seat was found: the pending state is cleared
            // and the button is re-enabled without the exit dialog.
            if (res.byRoomID == 0 || res.byRoomStation == 0)
            {
                m_IsDoing = false;
                ChangeDesk.LastChangeTime = 0;
                Dialog.Show(GameMain.Get("canNotFindSeat"), null);
                this.ChangeButtonStatus(true);
            }
            else
            {
                ChangeDesk.LastRoomId = res.byRoomID;
                ChangeDesk.LastRoomStation = res.byRoomStation;
            }
            return true;
        }
        else if (msg is WPServer_YouLeftRoom)
        {
            WPServer_YouLeftRoom res = (WPServer_YouLeftRoom)msg;
            return true;
        }
        else if (msg is WP_WPServe_UserComeInRoomEX)
        {
            WP_WPServe_UserComeInRoomEX res = (WP_WPServe_UserComeInRoomEX)msg;
            // Only a come-in message for the player's own user ID completes the change; other
            // users' entries are ignored here.
            if (ChangeDesk.HandleMeComeInRoomEX(res))
            {
                this.ChangeSuccess();
            }
        }
        else if (msg is WPServer_ComeInRoomFail)
        {
            m_IsDoing = false;
            ChangeDesk.LastChangeTime = 0;
            Dialog.Show(GameMain.Get("change_desk_failed"), ChangeFailed);
        }
        else if (msg is WP_WPServe_User_CutGameServer_Ret)
        {
            //服务器关闭
            m_IsDoing = false;
            ChangeDesk.LastChangeTime = 0;
            Dialog.Show(GameMain.Get("change_desk_failed"), ChangeFailed);
            return true;
        }
        return false;
    }

    private void OnDestroy()
    {
    }

    /// <summary>
    /// For the player's own user, copies money and win/total counts into HallLogic.m_selfinfo and
    /// stores the seat. For example, roomStation 3 gives curr_station 2, while LastRoomStation
    /// keeps 3.
    /// </summary>
    public static bool HandleMeComeInRoomEX(WP_WPServe_UserComeInRoomEX ret)
    {
        if (ret.userID == HallLogic.m_selfinfo.dwUserID)
        {
            HallLogic.curr_station = (byte)(ret.roomStation - 1);

            HallLogic.m_selfinfo.iMoney = ret.Money;
            HallLogic.m_selfinfo.lWin = ret.dwWinNum;
            HallLogic.m_selfinfo.lTotal = ret.dwTotalNum;
            ChangeDesk.LastRoomId = ret.roomID;
            ChangeDesk.LastRoomStation = ret.roomStation;
            return true;
        }
        return false;
    }

    // 是否仍是观看别人
    public static bool IsLookOthers()
    {
        // A null list counts as not watching; four or more entries count as still watching, and
        // fewer entries return false.
        if (HallLogic.table_users == null)
        {
            return false;
        }
        if (HallLogic.table_users.Count >= 4)
        {
            System.Collections.ArrayList userlist = HallLogic.table_users;
            string userMsg = "IsLookOthers()---HallLogic.table_users.Count=" + userlist.Count;
            foreach (ST_Simple_TableUser_EX user in userlist)
            {
                userMsg += "--uid=" + user.userID + "; nickname=" + user.NickName;
            }
            return true;
        }
        return false;
    }
}
