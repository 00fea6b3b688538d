/*
 * Shows guide tips as a single sprite instance parented to the NGUI camera and limits how often
 * each tip appears across sessions. Show reads per-key limits from the game config once and counts
 * displays per key in ObscuredPrefs; once a key reaches its limit, Show destroys the current tip
 * instead of showing it. ShowTip sets the sprite and the panel depth, Update removes the tip after
 * 30 seconds, and the play_card tip also spawns an out-card animation over the middle hand card.
 */
using UnityEngine;
using RenbeRio.Helper;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class GameGuideTip : MonoBehaviour
{
    /// <summary>
    /// The one tip object on screen. It is nulled whenever it is destroyed, so the next Show
    /// instantiates a new one.
    /// </summary>
    private static GameGuideTip Instance = null;

    private const string TEXT_PATH = "Config/game";
    /// <summary>
    /// Lazily filled map from tip key to maximum show count, built once from game_guide_tip_num.
    /// </summary>
    private static Dictionary<string, int> TipNums;
    private const float SHOW_SECONDS = 30;

    private UISprite Tip;
    private float m_BeginTime;
    private bool m_IsShowing;

    public class Keys
    {
        /// <summary>
        /// 三张换牌
        /// </summary>
        public const string Change3Cards = "change3card";
        /// <summary>
        /// 等待换牌
        /// </summary>
        public const string WaitChange = "wait_change";
        /// <summary>
        /// 首家提示
        /// </summary>
        public const string change3card0 = "change3card0";
        /// <summary>
        /// 下家提示
        /// </summary>
        public const string change3card1 = "change3card1";
        /// <summary>
        /// 末家提示
        /// </summary>
        public const string change3card2 = "change3card2";
        /// <summary>
        /// 出牌
        /// </summary>
        public const string PlayCard = "play_card";
        /// <summary>
        /// 出现了相同的牌
        /// </summary>
        public const string SamePai = "same_pai";
        /// <summary>
        /// 定缺
        /// </summary>
        public const string Pig = "pig";
    }

    void Start()
    {

    }

    void Update()
    {
        // The start time set in ShowTip is compared with Time.time, so showing the tip again
        // restarts the 30-second window.
        if (m_IsShowing && Time.time - m_BeginTime > SHOW_SECONDS)
        {
            m_IsShowing = false;
            Instance = null;
            GameObject.Destroy(this.gameObject);
        }
    }

    public void ShowTip(string key)
    {
        m_IsShowing = true;
        m_BeginTime = Time.time;
        Tip = this.gameObject.GetComponentInChildren<UISprite>();
        Tip.spriteName = key;
        Tip.MakePixelPerfect();
        //默认在0层，tip被头像遮挡
        UIPanel pl = this.gameObject.GetComponent<UIPanel>();
        // Depth starts at 2. Only wait_change and the three change3card keys end at 99; the pig
        // and play_card checks keep 2.
        pl.depth = 2;
        if (key == "wait_change")
        {
            pl.depth = 99;
        }
        if (key == "pig")
        {
            pl.depth = 2;
        }
        if (key == "play_card")
        {
            pl.depth = 2;
        }
        if(key=="change3card0"||key=="change3card1"||key=="change3card2"){
            pl.depth = 99;
        }
    }
    /// <summary>
    /// 显示遮罩 key为当前存放帧的别名 
    /// </summary>
    /// <param name="key">七张牌插件有三张牌，第一张牌显示遮罩，操作逻辑会隐藏所有的遮罩</param>
	/// <seealso cref="Manager.GuideManager"/>  
    /// 20180315 管理器设置过，废弃方法
    public static void Show(string key)
    {
        
        if (TipNums == null)
        {
            TipNums = new Dictionary<string, int>();
            //第一次进入查找配置
            string[] tipNums = RenbeRio.Helper.HelperConfig.Load("game").GetString("game_guide_tip_num").Trim().Split(new char[] { ',' });
            for (int i = 0; i < tipNums.Length; i++)
            {
                string[] one = tipNums[i].Trim().Split(new char[] { '|' });
                if (one != null && one.Length == 2)
                {
                    TipNums[one[0].Trim()] = int.Parse(one[1].Trim());
                }
            }
        }

        // A key missing from the config is never shown and leaves the current tip unchanged.
        if (!TipNums.ContainsKey(key))
        {
            return;
        }
        //查看当前key需要显示的次数
        //key对应在显示时预告次数用的keys
        string pref_key = "guide_tip_" + key + "_num";
        //根据key查找prefs里面该key值ins了的次数
        int ShowNums = ObscuredPrefs.GetInt(pref_key, 0);
        //查找可显示的总数
        int ShowTotalNums = TipNums[key];
        // Example: with pig|2, the stored count goes 0→1 and 1→2 on the first two calls, which
        // show the tip. From the third call on, the count stays 2 and the current tip is
        // destroyed, even if it belongs to another key.
        if (ShowNums >= ShowTotalNums)
        {
            Hide();
            return;
        }
        //如果现实次数没有超允许显示的总次数
        ShowNums+=1;
        //插入或替换原有次数
        ObscuredPrefs.SetInt(pref_key, ShowNums);
		//第一次实例化
        if (Instance == null)
        {
            GameObject tip = Resources.Load("Prefabs/Game/GameGuideTip") as GameObject;
            Instance = GameObject.Instantiate(tip).GetComponent<GameGuideTip>();
            Instance.transform.parent = UICamera.mainCamera.transform;
            Instance.transform.localScale = new Vector3(1, 1, 1);
        }

        // Vertical position depends on the key; unlisted keys such as play_card and same_pai sit
        // at y = -78.
        if (key == "change3card0" || key == "change3card1" || key == "change3card2")
        {
            Instance.transform.localPosition = new Vector3(0, 15, 0);
        }
        else if (key == "change3card")
        {
            Instance.transform.localPosition = new Vector3(0, -123, 0);
        }
        else if (key == "wait_change")
        {
            Instance.transform.localPosition = new Vector3(0, -198, 0);
        }
        else if (key == "pig")
        {
            Instance.transform.localPosition = new Vector3(0, -185, 0);
        }
        else
        {
            Instance.transform.localPosition = new Vector3(0, -78, 0);
        }

        Instance.ShowTip(key);
        //如果显示的是出牌的预告，在将预告给另外加一个标签
        if (key == "play_card")
        {
            GameObject ani = Resources.Load("Prefabs/Game/OutCardAni") as GameObject;
            GameObject ins_ani=GameObject.Instantiate(ani);
            List<MJPUIInfo> infos = MJPUI.Instance.Data.Get(GamingData.CurrentIdx, MJPUIType.SHOU);
            if (infos != null && infos.Count > 0)
            {
                // The animation sits over the middle card, for example index 6 of 13, 25 units
                // higher and 1 closer in z. When there is no hand data it is still created but not
                // positioned.
                int index = infos.Count / 2;
                GameObject obj = infos[index].obj;
                ins_ani.transform.parent = obj.transform.parent;
                ins_ani.transform.localScale = ani.transform.localScale;
                ins_ani.transform.localPosition = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y + 25, obj.transform.localPosition.z - 1);
            }
            
        }
    }

    public static void Hide()
    {
        if (Instance != null)
        {
            GameObject.Destroy(Instance.gameObject);
            Instance = null;
        }
    }

    /// <summary>
    /// 隐藏换牌提示
	///	管理器中已经废弃
	/// </summary>
	/// <seealso cref="Manager.GuideManager"/> 
    public static void HideChange3AniKey()
    {
        if (Instance != null)
        {
            Instance.Tip = Instance.gameObject.GetComponentInChildren<UISprite>();
            if (Instance.Tip != null)
            {
                // Only change3card tips are removed here; any other tip stays on screen.
                if (Instance.Tip.spriteName == "change3card0" || Instance.Tip.spriteName == "change3card1" || Instance.Tip.spriteName == "change3card2")
                {
                    GameObject.Destroy(Instance.gameObject);
                    Instance = null;
                }
            }
        }
    }
}
