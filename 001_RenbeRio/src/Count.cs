/*
 * Runs the end-of-hand settlement screen. HandleMsgMjGameResult stores the server result in the
 * static result field and rewrites the players' hands from it. In match rooms it shows per-seat
 * scores and ends the game without panels; otherwise Show builds one panel per seat. Each panel's
 * Init reads the shared result, so result must be set before Show runs. HideCount tears everything
 * down, sends MsgClientGameEnd and re-enters preparation, while OnDestroy on any panel clears
 * result and the shown flag.
 */
using UnityEngine;
using Eldeto.Common;
using Eldeto.Game.Common;
using Eldeto.Game.MaJiang.Base;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;
using System.Collections;
using System.Collections.Generic;
using Eldeto.Common.Net.Event;
using System;
using RenbeRio;
using RenbeRio.Manager;
using Eldeto.Game.MaJiang.Card;
using RenbeRio.Helper;
using Eldeto.Game.Utility.Common;

public class Count : MonoBehaviour
{
    public UISprite HeadImg;
    public UILabel UserNickname;
    public UISprite CoinSymbol;
    public UISprite CoinNum;
    private List<UISprite> m_OtherCoinNums;
    public UILabel LoseFan;
    public UILabel loseMoney;
    public UILabel CjTitle;
    public UILabel CjFan;
    public UILabel chaMoney;
    public UILabel TotalFan;

    public UnityEngine.GameObject detailScroll;
    public UnityEngine.GameObject detailScrollGrid;

    public UILabel AutoLeaveLabel;
    private SecondsCountDown m_CountDown;

    public int UserIndex = 0;

    /// <summary>
    /// Local x,y positions under the UI camera, one row per local position index from
    /// GamingData.translateTheDir; row 0 is the local player's seat, which gets the full Count
    /// prefab.
    /// </summary>
    private static int[,] CountPoint = {
        {        0,-156},
        {        360,    100},
        {        0,      250 },
        {        -358,  28 }
    };

    /// <summary>
    /// Panels indexed by seat direction (the loop index in Show), not by local position, so
    /// HideCount can destroy all of them.
    /// </summary>
    private static GameObject[] userCountArray = new GameObject[4];

    public UnityEngine.GameObject ContinueGame;
    /// <summary>
    /// Guards Show against building a second set of panels while one is up; reset by HideCount and
    /// by OnDestroy.
    /// </summary>
    private static bool s_IsShow = false;
    public static bool IsShow { get { return Count.s_IsShow; } }

    private string m_Name;
    private long m_UserId;
    private int m_AvatarIndex;

    /// <summary>
    /// Runs after Show sets UserIndex, filling this panel from the static result for the seat at
    /// that local position; any exception skips the rest of the setup.
    /// </summary>
    public void Init()
    {
        try
        {
            // TurnSite maps the panel's local orientation back to the seat index used by
            // CardPlayers and HuRstList.
            byte index = (byte)MJPUI.TurnSite((Orientation)UserIndex);
            m_Name = GamingData.CardPlayers[index].Nickname;
            m_UserId = GamingData.CardPlayers[index].Uid;
            m_AvatarIndex = GamingData.CardPlayers[index].AvatarIndex;

            BeforeClean();

            // The sound depends on the current player's TotalScore (the CurrentIdx entry), not on
            // the seat this panel shows; a total below 1 picks the first clip.
            if (result.HuRstList[(int)GamingData.CurrentIdx].ExtendDefine.TotalScore < 1)
            {
                Singleton<AudioManager>.Instance.PlayXLCH("xl_11-0-0-8", SoundType.EFFECT, false);
            }
            else
            {
                Singleton<AudioManager>.Instance.PlayXLCH("xl_11-0-0-9", SoundType.EFFECT, false);
            }

            // The countdown starts from the module's prepare wait time, and the label shows the
            // starting value before the coroutine first ticks.
            m_CountDown = new SecondsCountDown();
            m_CountDown.Begin(MaJiangGameModule.Instance.PrepareWaitSeconds);
            AutoLeaveLabel.text = m_CountDown.LeftSeconds.ToString();

            ShowCount();
            StartCoroutine(RefreshCountDown());
        }
        catch (Exception) { }
    }

    private void OnCloseBox()
    {
        HideCount(false);
    }

    private void OnMoveLeft()
    {
    }

    private void OnMoveRight()
    {
    }

    public void OnBackHall()
    {
        MaJiangGameModule.Instance.ExitGame();
    }

    /// <summary>
    /// Used both by the continue button (isContinue true) and the close button (false); destroying
    /// the panels at the end fires OnDestroy, which nulls result.
    /// </summary>
    public static void HideCount(bool isContinue)
    {
        ChaHuUtil.HideChaHuButton();
        Count.s_IsShow = false;
        CleanAll();
        GameUtil.clearData();

        MsgClientGameEnd request = new MsgClientGameEnd();
        MaJiangGameModule.Instance.SendMsg(request);

        // IsAutoStart is forced true only for the autoStart call when continuing, then restored,
        // so the user's own setting is unchanged for later games.
        bool currentIsAutoStart = GameMain.IsAutoStart;
        if (isContinue)
        {
            GameMain.IsAutoStart = true;
        }
        PrepareUtil.autoStart();
        GameMain.IsAutoStart = currentIsAutoStart;
        PrepareUtil.Prepare();

        if (userCountArray != null)
        {
            foreach (GameObject obj in userCountArray)
            {
                UnityEngine.Object.Destroy(obj);
            }
        }
    }

    public void OnContinueGame()
    {
        HideCount(true);
    }

    private void SetUserInfo()
    {
        HeadImg.spriteName = AvatarUtil.GetAvatar(m_AvatarIndex);

        UserNickname.text = m_Name;
        // Only the local player's panel shortens the nickname to fit its label.
        if (UserIndex == 0)
        {
            UserHeaderUtil.GetSubStringWithDot(m_Name, UserNickname);
        }
    }

    /// <summary>
    /// Draws the absolute total as one digit sprite per character, all using the "p_" or "m_"
    /// prefix for the sign. For -352 the symbol is "minus", the digits become "m_3", "m_5", "m_2",
    /// and two clones of CoinNum are placed 40 and 80 units to its right.
    /// </summary>
    private void SetTotalNum(int totalNum)
    {
        Transform itemCoinParent = CoinNum.transform.parent;
        itemCoinParent.localScale = Vector3.one;
        string prefix = string.Empty;
        if (totalNum >= 0)
        {
            CoinSymbol.spriteName = "plus";
            prefix = "p_";
        }
        else
        {
            CoinSymbol.spriteName = "minus";
            prefix = "m_";
            totalNum = -totalNum;
        }

        // A single digit with no clones yet needs only CoinNum, and the parent scale was already
        // reset to 1 above.
        if (m_OtherCoinNums == null && totalNum < 10)
        {
            CoinNum.spriteName = prefix + totalNum.ToString();
            return;
        }

        float offsetX = 40;
        float currentX = CoinNum.transform.localPosition.x;
        string strNum = totalNum.ToString();
        int currentNum = 0;
        // When clones exist from an earlier call, new ones are placed after the last existing
        // clone rather than on top of it.
        if (m_OtherCoinNums != null)
        {
            currentNum = m_OtherCoinNums.Count;
            currentX += offsetX * currentNum;
        }
        else if (strNum.Length > 1 && m_OtherCoinNums == null)
        {
            m_OtherCoinNums = new List<UISprite>();
        }

        // destNum counts the digits beyond the first, one per clone; extra clones are hidden
        // rather than destroyed so later calls can reuse them.
        int destNum = strNum.Length - 1;
        if (destNum > currentNum)
        {
            for (int i = 0; i < m_OtherCoinNums.Count; i++)
            {
                m_OtherCoinNums[i].gameObject.SetActive(true);
            }

            int addNum = destNum - currentNum;

            float currentY = CoinNum.transform.localPosition.y;
            float currentZ = CoinNum.transform.localPosition.z;
            for (int i = 0; i < addNum; i++)
            {
                currentX += offsetX;
                GameObject obj = UnityEngine.Object.Instantiate(CoinNum.gameObject) as GameObject;
                obj.transform.parent = CoinNum.transform.parent;
                obj.transform.localScale = CoinNum.transform.localScale;
                obj.transform.localPosition = new Vector3(currentX, currentY, currentZ);
                m_OtherCoinNums.Add(obj.GetComponent<UISprite>());
            }
        }
        else
        {
            for (int i = 0; i < destNum; i++)
            {
                m_OtherCoinNums[i].gameObject.SetActive(true);
            }
            for (int i = destNum; i < m_OtherCoinNums.Count; i++)
            {
                m_OtherCoinNums[i].gameObject.SetActive(false);
            }
        }

        // Index 0 of strNum goes to CoinNum and each later digit i goes to clone i - 1.
        CoinNum.spriteName = prefix + strNum[0].ToString();
        for (int i = 1; i < strNum.Length; i++)
        {
            m_OtherCoinNums[i - 1].spriteName = prefix + strNum[i].ToString();
        }

        // Larger totals shrink the whole row so long numbers fit: 123456 has six digits and falls
        // in the 0.8 band.
        float destScale = 1;
        if (totalNum < 10000)
        {
            destScale = 1;
        }
        else if (totalNum < 100000)
        {
            destScale = 0.9f;
        }
        else if (totalNum < 1000000)
        {
            destScale = 0.8f;
        }
        else if (totalNum < 10000000)
        {
            destScale = 0.7f;
        }
        else if (totalNum < 100000000)
        {
            destScale = 0.6f;
        }
        else
        {
            destScale = 0.5f;
        }
        itemCoinParent.localScale = Vector3.one * destScale;
    }

    /// <summary>
    /// Only the local player's panel shows the breakdown; money values are the fan counts times
    /// ScoreSetting.score.
    /// </summary>
    private void SetSelfFanDetail(MjBaseResult res)
    {
        if (this.UserIndex != 0)
        {
            return;
        }

        // With WatchMark 2 the continue button's collider is disabled so it cannot be pressed.
        UIButton goCon = ContinueGame.GetComponent<UIButton>();
        if (GamingData.WatchMark == 2)
        {
            goCon.GetComponent<Collider>().enabled = false;
        }
        else
        {
            goCon.GetComponent<Collider>().enabled = true;
        }

        string fanUnit = HelperConfig.Load("game").GetString("fan");

        LoseFan.text = res.ExtendDefine.LoseScore.ToString() + fanUnit;

        loseMoney.text = (res.ExtendDefine.LoseScore * ScoreSetting.score).ToString();

        TotalFan.text = res.ExtendDefine.TotalScore.ToString() + fanUnit;

        // A negative PigScore replaces the Cj row; otherwise the Cj row's title depends on whether
        // CjScore is zero or more.
        if (res.ExtendDefine.PigScore < 0)
        {
            CjTitle.text = HelperConfig.Load("game").GetString("pig");
            CjFan.text = res.ExtendDefine.PigScore.ToString() + fanUnit;
            chaMoney.text = (res.ExtendDefine.PigScore * ScoreSetting.score).ToString();
        }
        else
        {
            if (res.ExtendDefine.CjScore >= 0)
            {
                CjTitle.text = HelperConfig.Load("game").GetString("xiajiao");
            }
            else
            {
                CjTitle.text = HelperConfig.Load("game").GetString("noxiajiao");

            }
            CjFan.text = res.ExtendDefine.CjScore.ToString() + fanUnit;
            chaMoney.text = (res.ExtendDefine.CjScore * ScoreSetting.score).ToString();
        }

        if (detailScrollGrid == null)
        {
            return;
        }

        // Adds one row per HuList entry; the label uses the "zimo" key when the entry's Idx is the
        // local seat and "fangpao" otherwise, and the name comes from that entry's seat.
        if (res.ExtendDefine.HuList != null)
        {
            for (int i = 0; i < res.ExtendDefine.HuList.Length; i++)
            {
                GameObject detailPrefab = (GameObject)Resources.Load("Prefabs/Game/Countdetail");
                GameObject detailItem = (GameObject)GameObject.Instantiate(detailPrefab);
                UILabel detailLabel = detailItem.transform.Find("detailLabel").GetComponent<UILabel>();
                if (res.ExtendDefine.HuList[i].Idx == MJPUI.TurnSite((Orientation)0))
                {
                    detailLabel.text = HelperConfig.Load("game").GetString("zimo");
                }
                else
                {
                    detailLabel.text = HelperConfig.Load("game").GetString("fangpao");
                }
                UILabel detailnNum = detailItem.transform.Find("detailNum").GetComponent<UILabel>();
                detailnNum.text = res.ExtendDefine.HuList[i].Fan + fanUnit;
                UILabel detailnNiaFan = detailItem.transform.Find("detailMoney").GetComponent<UILabel>();
                detailnNiaFan.text = (res.ExtendDefine.HuList[i].Fan * ScoreSetting.score).ToString();

                UILabel detailnName = detailItem.transform.Find("detailName").GetComponent<UILabel>();
                detailnName.text = GamingData.CardPlayers[(int)res.ExtendDefine.HuList[i].Idx].Nickname;
                detailItem.transform.parent = detailScrollGrid.transform;
                detailItem.transform.localScale = detailPrefab.transform.localScale;
                detailItem.transform.localPosition = Vector3.zero;
                detailItem.name = i + "detail";
            }
        }
        // The Chascore row is always shown and Losescore only when LoseScore is non-zero;
        // Reposition then lays out all grid children, which were placed at zero.
        GameObject baseDetail = detailScrollGrid.transform.Find("Chascore").gameObject;
        baseDetail.transform.localPosition = Vector3.zero;
        baseDetail.SetActive(true);
        if (res.ExtendDefine.LoseScore != 0)
        {
            GameObject baseDetailOther = detailScrollGrid.transform.Find("Losescore").gameObject;
            baseDetailOther.transform.localPosition = Vector3.zero;
            baseDetailOther.SetActive(true);
        }
        detailScrollGrid.GetComponent<UIGrid>().Reposition();
    }

    private void ShowCount()
    {
        byte index = (byte)MJPUI.TurnSite((Orientation)UserIndex);
        MjBaseResult res = result.HuRstList[index];
        SetUserInfo();
        SetTotalNum(res.Score);
        SetSelfFanDetail(res);
    }

    /// <summary>
    /// Called only after result is set; loops over the four seat directions, choosing the prefab by
    /// whether the seat maps to local position 0.
    /// </summary>
    public static void Show()
    {
        if (s_IsShow) { return; }

        for (int i = 0; i < 4; i++)
        {
            int currentIdx = (byte)GamingData.translateTheDir((SitDirection)i);
            GameObject obj = null;
            if (currentIdx == 0)
            {
                obj = Resources.Load("Prefabs/Game/Count", typeof(GameObject)) as GameObject;
            }
            else
            {
                obj = Resources.Load("Prefabs/Game/CountOther", typeof(GameObject)) as GameObject;
            }

            GameObject prefab = UnityEngine.Object.Instantiate(obj) as GameObject;
            prefab.transform.parent = UICamera.mainCamera.transform;
            prefab.transform.localScale = new Vector3(1, 1, 1);
            // The z of -2 places the panels in front of the table under the UI camera.
            prefab.transform.localPosition = new Vector3(CountPoint[currentIdx, 0], CountPoint[currentIdx, 1], -2);
            userCountArray[i] = prefab;

            Count count = prefab.GetComponent<Count>();
            count.UserIndex = currentIdx;
            count.Init();
        }
        Count.s_IsShow = true;
    }

    /// <summary>
    /// Shared by all panels; cleared by OnDestroy of any panel.
    /// </summary>
    public static MsgMjGameResult result = null;

    /// <summary>
    /// Entry point for the server's game result message.
    /// </summary>
    public static void HandleMsgMjGameResult(MsgBase msg)
    {
        UserHeaderUtil.currentType = UserHeaderUtil.UserHeaderPositionType.prepare;

        MsgMjGameResult gameResult = msg as MsgMjGameResult;

        GameMain.IsOfflineReIn = false;

        // Pig scores take precedence over Cj scores per seat. With PigScore -3 and
        // ScoreSetting.score 2 the seat gets "p-6"; seats with both zero are left out, and nothing
        // is shown if all are.
        if (HallLogic.CurrentRoom.isMatchRoom)
        {
            Hashtable scoreList = new Hashtable();
            for (int i = 0; i < 4; i++)
            {
                MjBaseResult tmp = gameResult.HuRstList[i];
                if (tmp.ExtendDefine.PigScore != 0)
                {
                    scoreList.Add((SitDirection)i, string.Format("p{0}{1}", tmp.ExtendDefine.PigScore > 0 ? "+" : "-", Math.Abs(tmp.ExtendDefine.PigScore) * ScoreSetting.score));
                }
                else if (tmp.ExtendDefine.CjScore != 0)
                {
                    scoreList.Add((SitDirection)i, string.Format("j{0}{1}", tmp.ExtendDefine.CjScore > 0 ? "+" : "-", Math.Abs(tmp.ExtendDefine.CjScore) * ScoreSetting.score));
                }
            }
            if (scoreList.Count > 0)
            {
                Eldeto.Game.Score.ShowAllScores(scoreList);
            }
        }

        PrepareLeaveTime.LastGameEndTime = DateTime.Now;

        for (int i = 0; i < gameResult.CardHand.Length; i++)
        {
            // The current player's own hand is kept unless WatchMark is 2, in which case every
            // hand is replaced from the message.
            if (i == (int)GamingData.CurrentIdx && GamingData.WatchMark != 2)
            {
                continue;
            }

            List<MaJiangPai> paiList = GamingData.CardPlayers[i].pai.shouzhong.MjList;
            paiList.Clear();
            MjUICardList cardHand = gameResult.CardHand[i];
            for (int j = 0; j < cardHand.Length; j++)
            {
                paiList.Add(MaJiangPai.Convert(cardHand[j]));
            }
        }

        MaJiangGameModule.Instance.SetGameState(MjGameStateType.GameEnd);
        GamingData.isShowCount = true;
        MJPUIhelper.DrawEnd();
        // Stored before Show so each panel's Init can read it.
        Count.result = gameResult;

        UserHeaderUtil.updateUserWin();

        Clock.CloseClock();

        // Match rooms skip the panels and do the same cleanup and game-end message as HideCount,
        // without re-entering preparation.
        if (HallLogic.CurrentRoom.isMatchRoom) //竞技场结算
        {
            ChaHuUtil.HideChaHuButton();
            CleanAll();
            GameUtil.clearData();
            MsgClientGameEnd request = new MsgClientGameEnd();
            MaJiangGameModule.Instance.SendMsg(request);
        }
        else
        {
            Show();
        }
    }

    /// <summary>
    /// Updates the label once per second and stops only once LeftSeconds reports a negative value.
    /// </summary>
    private IEnumerator RefreshCountDown()
    {
        int leftSeconds = m_CountDown.LeftSeconds;
        while (leftSeconds >= 0)
        {
            AutoLeaveLabel.text = leftSeconds.ToString();
            yield return new WaitForSeconds(1);
            leftSeconds = m_CountDown.LeftSeconds;
        }
    }

    private void OnDestroy()
    {
        result = null;
        Count.s_IsShow = false;
    }

    /// <summary>
    /// Resets all four seats' hands and hu lists and sets the game state back to Inited.
    /// </summary>
    public static void CleanAll()
    {
        MJPUIhelper.Clear();
        Robot.clean();
        Clock.CloseClock();
        TopBar.RemainShow = false;

        PiaoUtil.DestroyHuaList();

        for (int i = 0; i < 4; i++)
        {
            GamingData.CardPlayers[i].pai = new MajiangFu();
            GamingData.CardPlayers[i].HuPaiList = new List<HuMaJiangPai>();
        }
        MaJiangGameModule.Instance.GameState = MjGameStateType.Inited;
    }

    /// <summary>
    /// Run from each panel's Init to hide in-game panels and destroy the pig animation object
    /// before the settlement is shown.
    /// </summary>
    public static void BeforeClean()
    {
        PrepareUtil.completePrepare();
        ChaTingUtil.HideChaTing();
        ChaHuUtil.HideHuPaiPanel();
        GameGuideTip.Hide();
        Robot.clean();

        UnityEngine.Object.Destroy(PigAnimation.PigObj);

        ButtonPanelUtil.hidePanel();
    }

}
