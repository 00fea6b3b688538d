/*
 * Keeps the status strip's four-digit clock and signal icon current. Start caches the digit and
 * signal sprites and sets the static mSelf used by SetSignal, which does nothing before Start or
 * after OnDestroy. Update redraws the clock at most once a second.
 */
using System.Collections.Generic;
using UnityEngine;
using RenbeRio;
using RenbeRio.Helper;

/// <summary>
/// 基本信息
/// </summary>
public class baseinfoUpdate : MonoBehaviour
{
    Dictionary<string, GameObject> ObjList;

    public GameObject timeclock;
    public GameObject signal;
    private static baseinfoUpdate mSelf = null;
    private long mLastUpdateTime = 0;

    public baseinfoUpdate()
    {
        

    }

    void Start()
    {
        mSelf = this;
        ObjList = new Dictionary<string, GameObject>();
        ObjList["clock_num_1"] = transform.Find("clock/1").gameObject;
        ObjList["clock_num_2"] = transform.Find("clock/2").gameObject;
        ObjList["clock_num_3"] = transform.Find("clock/3").gameObject;
        ObjList["clock_num_4"] = transform.Find("clock/4").gameObject;
        ObjList["signal"] = transform.Find("signal/signal").gameObject;
    }

    private void Update()
    {
        SetClock();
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
    /// 设置时钟
    /// </summary>
    void SetClock()
    {
        // 1000 * 10000 ticks of 100 ns each is one second.
        if (System.DateTime.Now.Ticks - mLastUpdateTime < 1000 * 10000)
        {
            return;
        }
        // HHmm gives four characters, so 09:05 yields "0905", each character selecting a
        // baseclock_num_ digit sprite.
        string time = System.DateTime.Now.ToString("HHmm");
        mLastUpdateTime = System.DateTime.Now.Ticks;
        ObjList["clock_num_1"].GetComponent<UISprite>().spriteName = "baseclock_num_" + time[0];
        ObjList["clock_num_2"].GetComponent<UISprite>().spriteName = "baseclock_num_" + time[1];
        ObjList["clock_num_3"].GetComponent<UISprite>().spriteName = "baseclock_num_" + time[2];
        ObjList["clock_num_4"].GetComponent<UISprite>().spriteName = "baseclock_num_" + time[3];

    }

    /// <summary>
    /// 设置信号
    /// </summary>
    /// <param name="i"></param>
    public static void SetSignal(int i)
    {
        if (mSelf == null)
        {
            return;
        }
        string s = "ico_signal_";
        // 60 and above shows level 3, 30 to 59 level 2, below 30 level 1.
        if (i >= 60)
        {
            s += "3";
        }
        else if (i >= 30 && i <= 60)
        {
            s += "2";
        }
        else if (i < 30)
        {
            s += "1";
        }
        mSelf.ObjList["signal"].GetComponent<UISprite>().spriteName = s;

    }

    /// <summary>
    /// 面板聊天按钮点击
    /// </summary>
    /// <param name="obj"></param>
    public void ChatClick(GameObject obj)
    {
        //聊天
        panChatFace.Show();
    }
 
}
