/*
 * Manages the shared overlay for the "change three cards" exchange, with four tile heaps placed
 * top, bottom, left and right. Static entry points create the overlay on demand, show the heaps,
 * and run the rotation animation chosen from a dice number; tween callbacks count finished moves.
 * The exchanged cards are stored, and their reveal waits until both the animation has ended and a
 * destination heap is known. The reveal plays a frame effect, swaps the destination heap's sprites
 * to the new cards, and then schedules Hide, which destroys the overlay and clears the static
 * instance.
 */
using UnityEngine;
using System.Collections;
using Eldeto.Game.MaJiang.Base;
using RenbeRio;
using RenbeRio.Manager;
using System.Collections.Generic;

public class Change3Cards : MonoBehaviour
{
    /// <summary>
    /// 全局换三张对象
    /// </summary>
    private static Change3Cards HeapCards = null;

    public delegate void AnimCompleted();

    /// <summary>
    /// 方向提示
    /// </summary>
    public UISprite[] DirectionSprite = new UISprite[4];

    /// <summary>
    /// How long the revealed cards stay before Hide runs; a value of zero or less skips the
    /// scheduled Hide.
    /// </summary>
    private float m_ChangedShowSeconds = 1.5f;

    /// <summary>
    /// Callback given to ShowChangeAnimation, run once all tween moves have finished.
    /// </summary>
    private AnimCompleted m_CompletedAction;

    void Start()
    {

    }

    void Update()
    {

        /// 游戏对局非换三张状态时，要隐藏
        if ((int)MaJiangGameModule.Instance.GameState <= 0 || (int)MaJiangGameModule.Instance.GameState >= 4)
        {
            // Only game states 1 to 3 keep the overlay; any other state destroys it through the
            // static Hide.
            Hide();
        }
    }

    public GameObject u_Top;
    public GameObject u_Bottom;
    public GameObject u_Left;
    public GameObject u_Right;

    /// <summary>
    /// 动画完事后转移到相对的哪个方向
    /// </summary>
    private GameObject u_AfterBottom;

    /// <summary>
    /// m_MoveTotalNum is the number of tween-finished callbacks that ends the animation: four
    /// tweens per step, so 4 is one step and 8 is two.
    /// </summary>
    private int m_MoveTotalNum = 0;
    private int m_CurMoveNum = 0;
    private bool m_IsAnmiDoing = false;
    /// <summary>
    /// Cards waiting to be revealed; set by ShowChanged3Cards even while the animation is still
    /// running, so the end of the animation can reveal them.
    /// </summary>
    private MaJiangPai[] m_ChangedCards = null;
    private GameObject m_TeXiao = null;

    /// <summary>
    /// Maps a seat orientation to its heap object; an orientation outside the four cases gives
    /// null, and ShowHeapCards would then throw.
    /// </summary>
    public GameObject GetHeapCards(Orientation which)
    {
        GameObject obj = null;
        switch (which)
        {
            case Orientation.Self:
                obj = u_Bottom;
                break;
            case Orientation.Left:
                obj = u_Left;
                break;
            case Orientation.Against:
                obj = u_Top;
                break;
            case Orientation.Right:
                obj = u_Right;
                break;
        }
        return obj;
    }

    public void ShowHeapCards(Orientation which)
    {
        GameObject obj = GetHeapCards(which);
        obj.SetActive(true);
    }

    /// <summary>
    /// 开始显示牌面移动动画
    /// </summary>
    public void ShowChangeAnimation(Change3Types type, AnimCompleted action)
    {
        // Each call resets the move counter, so the tween callbacks count from zero for this
        // animation.
        m_CompletedAction = action;
        m_CurMoveNum = 0;
        m_IsAnmiDoing = true;
        Vector3 topPos = u_Top.transform.localPosition;
        Vector3 bottomPos = u_Bottom.transform.localPosition;
        Vector3 leftPos = u_Left.transform.localPosition;
        Vector3 rightPos = u_Right.transform.localPosition;

        u_Top.SetActive(true);
        u_Bottom.SetActive(true);
        u_Left.SetActive(true);
        u_Right.SetActive(true);

        // Against reaches the opposite seat as two clockwise quarter steps: the first four tweens
        // move each heap one place clockwise, and ContineTweenPos starts a second round at the
        // fourth callback. The top heap goes to the right and then to the bottom, so it is the
        // heap that ends at the bottom.
        if (type == Change3Types.Against)
        {
            m_MoveTotalNum = 8;
            u_AfterBottom = u_Top;
            SetTweenPosition(u_Top, rightPos, true);
            SetTweenPosition(u_Left, topPos, true);
            SetTweenPosition(u_Bottom, leftPos, true);
            SetTweenPosition(u_Right, bottomPos, true);

            GameGuideTip.Show("change3card0");
        }
        else if (type == Change3Types.AntiClockWise)
        {
            // One step of four tweens; the left heap ends at the bottom, so it is the heap whose
            // sprites are later replaced.
            m_MoveTotalNum = 4;
            u_AfterBottom = u_Left;
            //Top的位置倒置到左边
            SetTweenPosition(u_Top, leftPos);
            //左边牌移动到下面牌的位置
            SetTweenPosition(u_Left, bottomPos);
            //下面的到右边的位置
            SetTweenPosition(u_Bottom, rightPos);
            //右边的牌到上面
            SetTweenPosition(u_Right, topPos);
            GameGuideTip.Show("change3card1");
        }
        else
        {
            // Clockwise case (any type other than Against and AntiClockWise); the right heap ends
            // at the bottom.
            m_MoveTotalNum = 4;
            u_AfterBottom = u_Right;
            //Top的位置到右边
            SetTweenPosition(u_Top, rightPos);
            //左边牌移动到上面的牌
            SetTweenPosition(u_Left, topPos);
            //下面的到左边位置
            SetTweenPosition(u_Bottom, leftPos);
            //右边的牌到下面
            SetTweenPosition(u_Right, bottomPos);
            GameGuideTip.Show("change3card2");
        }
    }

    private void SetTweenPosition(GameObject obj, Vector3 toPos, bool isContinue)
    {
        float time = 1.5f;
        // Every tween reports to ContineTweenPos on this object when it finishes, so a single step
        // of four tweens produces four callbacks.
        TweenPosition tp = TweenPosition.Begin(obj, time, toPos);
        tp.style = UITweener.Style.Once;
        tp.eventReceiver = gameObject;
        tp.callWhenFinished = "ContineTweenPos";
    }

    private void SetTweenPosition(GameObject obj, Vector3 toPos)
    {
        SetTweenPosition(obj, toPos, false);
    }

    /// <summary>
    /// 连续动画移动
    /// </summary>
    protected void ContineTweenPos()
    {
        //牌的位置移动下一个
        m_CurMoveNum++;

        //完成就停止
        if (m_CurMoveNum >= m_MoveTotalNum)
        {
            m_IsAnmiDoing = false;
            if (m_CompletedAction != null)
            {
                m_CompletedAction();
            }
            if (m_ChangedCards != null)
            {
                ShowChanged3Cards(m_ChangedCards, m_ChangedShowSeconds);
            }
            return;
        }

        //换三张4个方向做一个循环，当没走完一圈不更新新的移动终点
        if (m_CurMoveNum % 4 != 0) return;
        Vector3 topPos = u_Top.transform.localPosition;
        Vector3 bottomPos = u_Bottom.transform.localPosition;
        Vector3 leftPos = u_Left.transform.localPosition;
        Vector3 rightPos = u_Right.transform.localPosition;
        //Top的位置到右边
        SetTweenPosition(u_Top, rightPos);
        //左边牌移动到上面的牌
        SetTweenPosition(u_Left, topPos);
        //下面的到左边位置
        SetTweenPosition(u_Bottom, leftPos);
        //右边的牌到下面
        SetTweenPosition(u_Right, bottomPos);
    }

    /// <summary>
    /// Stores the cards and duration first, so a call during the animation is replayed by
    /// ContineTweenPos, and a call before any animation waits until u_AfterBottom is set.
    /// </summary>
    public void ShowChanged3Cards(MaJiangPai[] paiList, float showSeconds)
    {
        m_ChangedCards = paiList;
        m_ChangedShowSeconds = showSeconds;
        if (m_IsAnmiDoing) return;
        if (u_AfterBottom == null) return;
        GameGuideTip.Hide();
        PlayChangedTeXiao();
    }

    /// <summary>
    /// With effects turned off this returns early, so the sprites are not swapped and no Hide is
    /// scheduled. The m_TeXiao check stops a second effect from starting while one is playing.
    /// </summary>
    protected void PlayChangedTeXiao()
    {
        if (!GameMain.IsEffect)
        {
            return;
        }
        if (m_TeXiao != null) return;
        m_TeXiao = new GameObject();
        m_TeXiao.transform.parent = u_AfterBottom.transform;
        m_TeXiao.transform.localScale =  u_AfterBottom.transform.localScale;
        // z of -2 places the effect in front of the heap; depth 30 keeps it above the heap's
        // sprites.
        m_TeXiao.transform.localPosition = new Vector3(0f,0f,-2f);
        UISprite sp = m_TeXiao.AddComponent<UISprite>();
        UIAtlas atlas = Resources.Load("Atlases/Game/GuideTip", typeof(UIAtlas)) as UIAtlas;
        sp.atlas = atlas;
        sp.spriteName = "change_3card_1";
        sp.depth = 30;
        /* ---------------------play animation------------- */
        UISpriteAnimation ani = m_TeXiao.AddComponent<UISpriteAnimation>();
        // Frames named with the "change_3card_" prefix play once at 4 per second, and the
        // coroutine polls isPlaying to learn when they end.
        ani.framesPerSecond = 4;
        ani.namePrefix = "change_3card_";
        ani.loop = false;
        Singleton<AudioManager>.Instance.PlayXLCH("xl_11-0-0-16", SoundType.EFFECT, false);
        StartCoroutine(AfterTeXiaoShowChangedCards(ani));
    }

    /// <summary>
    /// 动画完成后直接展示新换的牌
    /// </summary>
    private IEnumerator HideAfterShowChangedCards(float showSeconds)
    {
        yield return new WaitForSeconds(showSeconds);
        Hide();
    }


    /// <summary>
    /// 换牌特效播放完后同换人显示换后的牌
    /// </summary>
    /// <remarks>
    /// 微调换三张特效位置，并切换换完三张之后看到的牌型（四川麻将）棋牌无需切换
    /// </remarks>
    private IEnumerator AfterTeXiaoShowChangedCards(UISpriteAnimation anmi)
    {
        // Polls every 0.1 s, so the sprite swap happens on the eighth poll, about 0.8 s into the
        // effect, while the effect still covers the heap.
        int span = 0;
        while (anmi.isPlaying)
        {
            yield return new WaitForSeconds(0.1f);
            span++;
            if (span == 8 && m_TeXiao != null)
            {
                UISprite[] arrSP = u_AfterBottom.GetComponentsInChildren<UISprite>();
                // Deactivates the fourth child sprite; the first m_ChangedCards.Length sprites
                // receive the new card faces, or "back1" when WatchMark is 2.
                arrSP[3].gameObject.SetActive(false);
                UIAtlas staticAtlas = Resources.Load("Atlases/MJPUI/shou/shou", typeof(UIAtlas)) as UIAtlas;
                for (int i = 0; i < m_ChangedCards.Length; i++)
                {
                    arrSP[i].atlas = staticAtlas;
                    arrSP[i].spriteName = m_ChangedCards[i].getSpriteName();
                    if(GamingData.WatchMark ==2)
                    {
                        arrSP[i].spriteName = "back1";
                    }
                }
                // Moves the first sprite 1 unit left and the third 1 unit right, adjusting the
                // spacing of the revealed cards.
                Vector3 pos = (arrSP[0] as UIWidget).transform.localPosition;
                (arrSP[0] as UIWidget).transform.localPosition = new Vector3(pos.x - 1, pos.y, pos.z);
                pos = (arrSP[2] as UIWidget).transform.localPosition;
                (arrSP[2] as UIWidget).transform.localPosition = new Vector3(pos.x + 1, pos.y, pos.z);
            }
        }

        // The effect is destroyed only here, after its animation has ended; only then is Hide
        // scheduled, using m_ChangedShowSeconds.
        if (m_TeXiao != null)
        {
            m_TeXiao.SetActive(false);
            UnityEngine.Object.Destroy(m_TeXiao);
            m_TeXiao = null;
            if (m_ChangedShowSeconds > 0)
            {
                StartCoroutine(HideAfterShowChangedCards(m_ChangedShowSeconds));
            }
        }
    }


    /// <summary>
    /// Counts the active heaps, from 0 to 4; with no overlay it gives 0 and does not create one.
    /// </summary>
    public static int HasShowHeapNum
    {
        get
        {
            if (HeapCards == null) return 0;
            else
            {
                int num = 0;
                num = HeapCards.u_Top.activeSelf ? num + 1 : num;
                num = HeapCards.u_Bottom.activeSelf ? num + 1 : num;
                num = HeapCards.u_Left.activeSelf ? num + 1 : num;
                num = HeapCards.u_Right.activeSelf ? num + 1 : num;
                return num;
            }
        }
    }

    /// <summary>
    /// Does nothing if the overlay already exists. Otherwise it instantiates the prefab under the
    /// UI camera with all heaps hidden and labels the direction sprites from the current seat
    /// index: with CurrentIdx 2 the four sprites get clock_dir_2, 3, 0 and 1.
    /// </summary>
    public static void Show()
    {
        if (HeapCards == null)
        {
            GameObject prefab = Resources.Load("Prefabs/Game/Change3Cards") as GameObject;
            GameObject go = GameObject.Instantiate(prefab) as GameObject;
            go.transform.parent = UICamera.mainCamera.transform;
            go.transform.localScale = prefab.transform.localScale;
            go.transform.localPosition = new Vector3(0f, 0f, -1f);
            HeapCards = go.GetComponent<Change3Cards>();
            HeapCards.u_Top.SetActive(false);
            HeapCards.u_Bottom.SetActive(false);
            HeapCards.u_Left.SetActive(false);
            HeapCards.u_Right.SetActive(false);
            byte curIdx = (byte)GamingData.CurrentIdx;
            for (byte i = 0; i < HeapCards.DirectionSprite.Length; i++)
            {
                HeapCards.DirectionSprite[i].spriteName = "clock_dir_" + curIdx % 4;
                curIdx++;
            }
        }
    }

    public static void Hide()
    {
        if (HeapCards == null) return;
        GameObject go = HeapCards.gameObject;
        HeapCards.u_Top.SetActive(false);
        HeapCards.u_Bottom.SetActive(false);
        HeapCards.u_Left.SetActive(false);
        HeapCards.u_Right.SetActive(false);
        go.SetActive(false);
        GameObject.Destroy(go);
        HeapCards = null;
    }

    /// <summary>
    /// Creates the overlay if needed, then activates one heap; ShowHeapCards needs an instance,
    /// which is why Show runs first.
    /// </summary>
    public static void ShowHeap(Orientation which)
    {
        if (HeapCards == null)
        {
            Show();
        }
        HeapCards.ShowHeapCards(which);
    }

    public static void ShowAnimation(int diceNum, AnimCompleted action)
    {
        Change3Types type = GetChange3Type(diceNum);
        ShowAnimation(type, action);
    }

    public static void ShowAnimation(Change3Types type, AnimCompleted action)
    {
        if (HeapCards == null)
        {
            Show();
        }
        HeapCards.ShowChangeAnimation(type, action);
    }

    /// <summary>
    /// 展示换掉的牌
    /// </summary>
    public static void ShowChanged3Cards(MaJiangPai[] paiList)
    {
        if (HeapCards == null) return;
        HeapCards.ShowChanged3Cards(paiList, 1.5f);
    }

    /// <summary>
    /// Odd numbers give Against (7 → Against); even numbers with remainder 2 mod 4 give ClockWise
    /// (6 → ClockWise); multiples of 4 give AntiClockWise (8 → AntiClockWise).
    /// </summary>
    public static Change3Types GetChange3Type(int diceNum)
    {
        if (diceNum % 2 != 0)
        {
            return Change3Types.Against;
        }
        if (diceNum % 4 == 2)
        {
            return Change3Types.ClockWise;
        }
        return Change3Types.AntiClockWise;
    }

    /// <summary>
    /// 有些游戏无动画实现，直接转换
    /// </summary>
    public static void JumpMoveAnimToSetBottom()
    {
        if (HeapCards != null)
        {
            HeapCards.SetAfterBottomAsBottom();
        }
    }
    /// <summary>
    /// Makes the bottom heap the destination, so ShowChanged3Cards can reveal cards when no move
    /// animation has set u_AfterBottom.
    /// </summary>
    public  void SetAfterBottomAsBottom()
    {
        u_AfterBottom = u_Bottom;
    }
}
