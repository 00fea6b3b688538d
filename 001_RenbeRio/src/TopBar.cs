/*
 * Drives the table's top bar: it caches its child buttons and battery bar on Start, slides the bar
 * between two heights, shows the remaining-tile count, and toggles auto-play. The static mSelf is
 * set in Start and cleared in OnDestroy, so static members such as Remain, RemainShow and SetPower
 * touch the UI only while an instance is alive. Auto-play state lives in the static isTrust,
 * flipped by RobotClick and overwritten from server MsgTrustBtn messages for the local seat.
 */
using Eldeto.Game.MaJiang.Base;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;
using RenbeRio;
using UnityEngine;
using RenbeRio.Helper;
using System.Collections.Generic;

/// <summary>
/// 顶部UI管理
/// </summary>
public class TopBar : MonoBehaviour
{
    /// <summary>
    /// Keyed by fixed names and filled in Start; methods that index it assume Start has run and
    /// OnDestroy has not.
    /// </summary>
    Dictionary<string, GameObject> ObjList;
    private static TopBar mSelf;
    void Start()
    {
        mSelf = this;

        ObjList = new Dictionary<string, GameObject>();
        // transform.Find returns null for a missing child, so a renamed child makes .gameObject
        // throw here.
        ObjList["button_push"] = transform.Find("button_push").gameObject;
        ObjList["button_get"] = transform.Find("button_get").gameObject;
        ObjList["button_exit"] = transform.Find("button_exit").gameObject;
        ObjList["power"] = transform.Find("power/progress").gameObject;
    }

    void OnDestroy()
    {
        if (ObjList != null)
        {
            ObjList.Clear();
            ObjList = null;
        }
        mSelf = null;
    }

    /// <summary>
    /// 离开按钮点击时的操作
    /// </summary>
    /// <param name="obj"></param>
    public void LeaveClick(GameObject obj)
    {
        //非旁观者离开时
        if ((int)MaJiangGameModule.Instance.GameState >= 1 &&
            (int)MaJiangGameModule.Instance.GameState <= 4 &&
            GamingData.WatchMark != 2)
        {
            // Game states 1 through 4 inclusive, for a player whose WatchMark is not 2, open the
            // leave confirmation instead of exiting at once.
            LeftTipPan.ShowLeftTipPan();
        }
        else
        {
            // Every other case exits directly, with isWatcherCut set before ExitGame runs.
            GamingData.isWatcherCut = true;
            ExitGame();
        }
    }
    
    /// <summary>
    /// 退出游戏
    /// </summary>
    public static void ExitGame()
    {
        MaJiangGameModule.Instance.SetLastServer();
        XLCH_SceneManage.Instance.ExitGameTable();
    }

    /// <summary>
    /// 设置按钮点击时的操作
    /// </summary>
    /// <param name="obj"></param>
    public void SetClick(GameObject obj)
    {
        Setting.Show();
    }

    /// <summary>
    /// 显示帮助菜单
    /// </summary>
    /// <param name="obj"></param>
    public void HelpClick(GameObject obj)
    {
        helpPan.Show();
    }

    /// <summary>
    /// 托管按钮
    /// </summary>
    /// <param name="obj"></param>
    public void RobotClick(GameObject obj)
    {
        // States below 1 ignore the click, so isTrust is not flipped there.
        if ((int)MaJiangGameModule.Instance.GameState < 1)
        {
            return;
        }
        isTrust = !isTrust;
        SetTrust(isTrust);
    }
    /// <summary>
    /// Updates the local robot indicator right away, then sends the new flag with the local seat
    /// index; HandleMsgTrustBtn applies incoming messages of the same type.
    /// </summary>
    public static void SetTrust(bool isTrust)
    {
        Robot.Show(GamingData.CurrentIdx, isTrust);

        MsgTrustBtn msgTrust = new MsgTrustBtn();
        msgTrust.IsTrust = isTrust;
        msgTrust.Seat = GamingData.CurrentIdx;
        MaJiangGameModule.Instance.SendMsg(msgTrust);
    }
    /// <summary>
    /// 隐藏按钮点击时的操作
    /// </summary>
    /// <param name="obj"></param>
    public void PressHideClick(GameObject obj)
    {
        // Battery level is refreshed on each toggle, throttled by SetPlatformInfo to once per ten
        // seconds.
        SetPlatformInfo();
        bool isPush = false;
        bool isExit = false;
        // button_push raises the bar to y 57 and shows button_get; button_get lowers it to y -225
        // and shows button_exit; any other name also lowers it, with button_get shown.
        if (obj.name == "button_push")
        {
            isPush = true;
            isExit = false;
        }
        else if (obj.name == "button_get")
        {
            isPush = false;
            isExit = true;
        }
        Vector3 pos = this.transform.localPosition;
        pos.y = isPush ? 57 : -225;
        // Only y changes; the 0.5 second tween keeps the current x and z.
        TweenPosition tp = TweenPosition.Begin(this.gameObject, 0.5f, pos);
        tp.method = UITweener.Method.BounceIn;
        ObjList["button_exit"].SetActive(isExit);
        ObjList["button_get"].SetActive(!isExit);
        

    }
    /// <summary>
    /// Static, so the throttle carries over to later instances; starting at zero means the first
    /// call always reads the battery.
    /// </summary>
    private static long _LastGetPlatform = 0;
    /// <summary>
    /// 获取电池电量
    /// </summary>
    void SetPlatformInfo()
    {
        // DateTime ticks are 100 ns, so 1000*100000 ticks is 10 seconds.
        if (System.DateTime.Now.Ticks-_LastGetPlatform<1000*100000)
        {
            return;
        }
        SetPower(HelperPlatform.GetPower());
        _LastGetPlatform = System.DateTime.Now.Ticks;
    }
    /// <summary>
    /// 收起来顶部菜单条上的正在计算时菜单方法。
    /// </summary>
    void HideTopBar()
    {
        // Same effect as clicking button_push.
        PressHideClick(ObjList["button_push"]);
    }

    private static int _Remain = 0;
    public UILabel RemainLabel;
    /// <summary>
    /// The count is stored even with no live instance, so the getter reads it back; the label,
    /// where 36 becomes "36张", updates only when an instance and label exist.
    /// </summary>
    public static int Remain
    {
        set
        {
            if (mSelf != null)
            {
                if (null != mSelf.RemainLabel)
                {
                    mSelf.RemainLabel.text = value + "张";
                }
            }
            _Remain = value;
        }
        get
        {
            return _Remain;
        }
    }

    /// <summary>
    /// The getter reports false when there is no instance or no label.
    /// </summary>
    public static bool RemainShow
    {
        set
        {
            if (mSelf != null)
            {
                if (null != mSelf.RemainLabel)
                {
                    mSelf.RemainLabel.gameObject.SetActive(value);
                }
            }
        }
        get
        {
            if (mSelf != null)
            {
                if (null != mSelf.RemainLabel)
                {
                    return mSelf.RemainLabel.gameObject.activeSelf;
                }
            }
            return false;
        }
    }
    #region 处理服务器端发的消息

    public static void HandleMsgShowWallNum(MsgBase msg)
    {
        MsgShowWallNum mShowWallNum = msg as MsgShowWallNum;

        // The label is made visible before its text is set.
        RemainShow = true;
        Remain = mShowWallNum.Num;
    }

    public static void HandleMsgTrustBtn(MsgBase msg)
    {
        MsgTrustBtn mShowClock = msg as MsgTrustBtn;
        // Only the local seat updates isTrust; every seat updates its player record and robot
        // indicator.
        if (mShowClock.Seat == GamingData.CurrentIdx)
        {
            isTrust = mShowClock.IsTrust;
        }
        GamingData.CardPlayers[(byte)mShowClock.Seat].IsTrust = mShowClock.IsTrust;
        Robot.Show(mShowClock.Seat, mShowClock.IsTrust);
    }

    #endregion 处理服务器端发的消息

    /// <summary>
    /// 设置电池电量
    /// </summary>
    /// <param name="i"></param>
    public static void SetPower(int i)
    {
        if (mSelf == null)
        {
            return;
        }

        // Integer scaling of a 0 to 100 level to a bar up to 22 pixels wide: 50 gives 11, 99 gives
        // 21.
        int ii = i * 22 / 100;

        mSelf.ObjList["power"].GetComponent<UISprite>().width = ii;
    }
    #region 检测是否点击的到指定物体
    /// <summary>
    /// 检测是否点击的到指定物体
    /// </summary>
    /// <param name="screenPos"></param>
    /// <param name="cam"></param>
    /// <returns></returns>
    public GameObject PickObject(Vector2 screenPos, Camera cam)
    {
        // A null camera falls back to Camera.main; the nearest collider hit is returned, or null
        // if the ray hits nothing.
        if (cam == null)
            cam = Camera.main;

        Ray ray = cam.ScreenPointToRay(screenPos);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
            return hit.collider.gameObject;
        }
        else
        {
            return null;
        }
    }
    #endregion
    public static bool isTrust = false;

    static void Log(string msg)
    {
    }
}
