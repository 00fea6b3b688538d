/*
 * Drives the turn countdown clock, a single instance that ShowClock creates lazily from a prefab
 * under the UI camera. Show sets which seat's turn marker is active and the seconds left. Update
 * then counts down once per second, plays a warning sound at 5 seconds on the Down seat and stops
 * the audio at 0. Digits are drawn by swapping sprite names and are hidden by setting their depth
 * to 0. Hide deactivates the object, while SetDisplay moves it along z and leaves the countdown
 * running.
 */
using UnityEngine;
using Eldeto.Game.MaJiang.Base;
using RenbeRio;
using Eldeto.Common;
using RenbeRio.Manager;
using Eldeto.Game.Others;

public class Clock : MonoBehaviour
{
    /// <summary>
    /// SetDirection labels these in order, starting from the player's own seat index.
    /// </summary>
    public UISprite[] DirectionSprites = new UISprite[4];
    public UISprite[] OriSprites = new UISprite[4];
    /// <summary>
    /// Index 0 shows single-digit times; indexes 1 and 2 show the tens and units of two-digit
    /// times.
    /// </summary>
    public UISprite[] NumSprites = new UISprite[3];
    public AudioSource Audio;

    private Orientation m_TurnOri;

    /// <summary>
    /// The z value saved in Awake, which SetDisplay(true) restores.
    /// </summary>
    private float m_PosZ = 0;
    /// <summary>
    /// Depths saved in Awake, so SetTimeNumActive can bring back a digit after hiding it at depth
    /// 0.
    /// </summary>
    private int[] m_NumDepths = new int[3];

    // clock show instance with singleton
    public static Clock Instance = null;

    // once times equal 1s
    private const float TIME_PER_FRAME = 1.0f;
    // time
    private float durationTime = 0f;

    // clock remind time
    private int m_CurrentTime = 0;

    // sit direction
    private byte m_LastDirection = (byte)100;

    // is clock show;
    private bool m_IsShowing = false;

    /// <summary>
    /// Awake captures the z position and digit depths before SetTime can set any depth to 0.
    /// </summary>
    void Awake()
    {
        m_PosZ = gameObject.transform.localPosition.z;
        for (int i = 0; i < NumSprites.Length; i++)
        {
            m_NumDepths[i] = NumSprites[i].depth;
        }
    }

    // Use this for initialization
    void Start()
    {
        SetDirection();
    }

    // Update is called once per frame
    void Update()
    {
        if (m_IsShowing)
        {
            durationTime += Time.deltaTime;

            // The timer resets to 0 instead of subtracting 1, so any time over one second is
            // dropped at each tick.
            if (durationTime >= TIME_PER_FRAME)
            {
                durationTime = 0f;

                if (m_CurrentTime > 0)
                {
                    // The check runs before the decrement, so the last-seconds sound starts as the
                    // display goes from 5 to 4. At 0 the count stops and 0 stays on screen.
                    if ((byte)m_TurnOri == (byte)SitDirection.Down && m_CurrentTime == 5)
                    {
                        PlayClockSound(true);
                    }
                    m_CurrentTime--;
                    SetTime(m_CurrentTime);

                    if (m_CurrentTime == 0)
                    {
                        StopClockAudio();
                    }
                }
            }
        }
    }

    void PlayClockSound(bool last)
    {
        string soundName = string.Empty;
        if (last)
        {
            soundName = "xl_9-0-0-1";
        }
        else
        {
            soundName = "xl_9-0-0-0";
        }
        Singleton<AudioManager>.Instance.PlayXLCH(soundName, SoundType.EFFECT, false);
    }

    void SetTimeNumActive(int idx, bool isShow)
    {
        if (isShow)
        {
            NumSprites[idx].depth = m_NumDepths[idx];
        }
        else
        {
            NumSprites[idx].depth = 0;
        }
    }

    /// <summary>
    /// Values under 10 use one sprite; otherwise the first two characters are used. For example, 12
    /// gives "clock_num_1" and "clock_num_2", and 7 gives "clock_num_7".
    /// </summary>
    void SetTime(int time)
    {
        if (time < 10)
        {
            SetTimeNumActive(0, true);
            SetTimeNumActive(1, false);
            SetTimeNumActive(2, false);
            NumSprites[0].spriteName = "clock_num_" + time.ToString();
        }
        else
        {
            SetTimeNumActive(0, false);
            SetTimeNumActive(1, true);
            SetTimeNumActive(2, true);
            var t = time.ToString();
            NumSprites[1].spriteName = "clock_num_" + t[0].ToString();
            NumSprites[2].spriteName = "clock_num_" + t[1].ToString();
        }
    }

    // Direction
    void SetDirection()
    {
        // Each sprite takes the next seat index modulo 4. For example, index 2 labels the four
        // sprites 2, 3, 0 and 1.
        byte CurrentIdx = (byte)GamingData.CurrentIdx;

        for (byte i = 0; i < DirectionSprites.Length; i++)
        {
            DirectionSprites[i].spriteName = "clock_dir_" + (CurrentIdx % 4).ToString();
            CurrentIdx++;
        }
    }

    // Turn
    void SetTurn()
    {
        // Only the OriSprites entry whose index equals the translated turn orientation stays
        // active.
        int CurOri = (byte)m_TurnOri;

        for (int i = 0; i < OriSprites.Length; i++)
        {
            if (i == CurOri)
            {
                OriSprites[i].gameObject.SetActive(true);
            }
            else
            {
                OriSprites[i].gameObject.SetActive(false);
            }
        }
    }

    // extern
    public void Show(SitDirection direct, int time)
    {
        // A new seat direction resets the turn marker and redraws the time. The same direction
        // redraws only if the new time differs from the running count by more than 2, yet the
        // count is always replaced. For example, if the display shows 8 and 9 arrives, nothing is
        // redrawn, and the next tick shows 8. The first call always changes direction unless
        // direct casts to the starting value 100.
        if (Audio != null || time == 0)
        {
            StopClockAudio();
        }

        if (!this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(true);
        }

        m_IsShowing = true;

        if ((byte)direct != m_LastDirection)
        {
            m_TurnOri = GamingData.translateTheDir(direct);

            SetTurn();
            SetTime(time);
        }
        else if (Mathf.Abs((int)m_CurrentTime - time) > 2)
        {
            SetTime(time);
        }

        m_CurrentTime = time;
        m_LastDirection = (byte)direct;
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
        StopClockAudio();

        m_IsShowing = false;
    }

    /// <summary>
    /// Moves the clock to z 100 instead of deactivating it, so Update keeps counting; true restores
    /// the z saved in Awake.
    /// </summary>
    public void SetDisplay(bool display)
    {
        Vector3 pos = gameObject.transform.localPosition;
        if (display)
        {
            gameObject.transform.localPosition = new Vector3(pos.x, pos.y, m_PosZ);
        }
        else
        {
            gameObject.transform.localPosition = new Vector3(pos.x, pos.y, 100);
        }
    }



    /// <summary>
    /// Outside offline re-entry for a non-watcher (WatchMark not 2), or for a watcher that is not
    /// cut, the clock is skipped when the player's hand list is empty. The DingQue step is the
    /// exception. A new clock is created only when none exists.
    /// </summary>
    public static void ShowClock(SitDirection direct, int time, byte ProcID = 0)
    {
        if ((!GameMain.IsOfflineReIn && GamingData.WatchMark != 2) || (GamingData.WatchMark == 2 && !GamingData.isWatcherCut))
        {
            if (ProcID != (byte)GameProcessID.DingQue && GamingData.CardPlayers[(byte)GamingData.CurrentIdx].pai.shouzhong.MjList.Count <= 0) //(如果没牌还显示时间面板的bug,玩家说影响体验 and 偏偏前台定缺不靠谱)
                return;
        }
        if (Instance == null)
        {
            GameObject prefabs = (GameObject)Resources.Load("Prefabs/Clock", typeof(GameObject));
            GameObject go = GameObject.Instantiate(prefabs) as GameObject;

            go.transform.parent = UICamera.mainCamera.transform;
            go.transform.localPosition = prefabs.transform.localPosition;
            go.transform.localScale = prefabs.transform.localScale;

            Instance = go.GetComponent<Clock>();
        }
       
        Instance.Show(direct, time);
        GameGuideTip.HideChange3AniKey();
    }

    public static void CloseClock()
    {
        if (Instance != null)
        {
            Instance.Hide();
        }
    }

    /// <summary>
    /// Destroys the instance's Audio component and also stops both countdown sounds by name,
    /// whether or not an instance exists.
    /// </summary>
    public static void StopClockAudio()
    {
        if (Instance != null)
        {
            Destroy(Instance.Audio);
        }
        Singleton<AudioManager>.Instance.StopAudio("xl_9-0-0-0");
        Singleton<AudioManager>.Instance.StopAudio("xl_9-0-0-1");
    }
}
