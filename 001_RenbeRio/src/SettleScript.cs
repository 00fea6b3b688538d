/*
 * Runs the end-of-round settle panel under "UGUIPanels/SettlePanel": it lays out each seat's
 * remaining cards, shows the money won or lost with a win or lose banner, and counts down a 30
 * second clock. Start caches the panel parts and calls ClearSettlePanel, so the panel starts
 * hidden with its timer stopped. ResetCountDown starts the SettleTimer coroutine, which calls
 * CountTimer once a second. When the count reaches zero, a non-watcher is sent ready in a match
 * room or made to leave otherwise. The coroutine is started and stopped by its string name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Eldeto.DDZ4P;
using UnityEngine.UI;
using RenbeRio.Modules;
using RenbeRio.Helper;
using Eldeto.Common;

public class SettleScript : MonoBehaviour {

    private GameObject mRootPanel;

    private GameObject mSettlePanel;

    /// <summary>
    /// Seconds left on the settle clock; ResetCountDown and ClearSettlePanel both reset it to 30.
    /// </summary>
    private int TimeCount = 30;

    private Text mClockTimerText;

    private GameObject mClockTimerObj;

    private ButtonEnableEffect mBtnReadyEnableEffect;
    // Use this for initialization

	void Start ()
    {
        mRootPanel = GameObject.Find("UGUIPanels");

        mSettlePanel = mRootPanel.transform.Find("SettlePanel").gameObject;

        mClockTimerObj = mSettlePanel.transform.Find("Clock").gameObject;

        mClockTimerText = mClockTimerObj.transform.GetComponentInChildren<Text>();

        mBtnReadyEnableEffect = mSettlePanel.transform.Find("Btn_ready").GetComponent<ButtonEnableEffect>();

        ClearSettlePanel();
	}

    void CountTimer()
    {
        // Checked before the decrement, so from 30 the auto action fires on the 31st tick. The
        // coroutine is not stopped here and keeps ticking.
        if (TimeCount <= 0 && !PlayControl.GetInstance()._IS_WATCHER_)
        {
            if (HallLogic.CurrentRoom.isMatchRoom)
            {
                PlayControl.GetInstance().ClickReady();
            }
            else
            {
                PlayControl.GetInstance().ClickLeave();
            }
            return;
        }

        TimeCount--;

        int showNum = TimeCount;
        // A watcher's count keeps dropping below zero, but the display clamps at 00.
        if (showNum < 0)
        {
            showNum = 0;
        }
        // D2 pads to two digits, e.g. 5 shows as "05".
        mClockTimerText.text = string.Format("{0:D2}", showNum);
    }

    IEnumerator SettleTimer()
    {
        while(true)
        {
            yield return new WaitForSeconds(1.0f);
            CountTimer();
        }
    }

    public void CreateSettleCard(int seatNo, List<int> cardList)
    {
        mSettlePanel.SetActive(true);
        // seatNo is 1-based, so seat 1 uses the "Player0" holder.
        GameObject cardHolder = mSettlePanel.transform.Find(string.Format("Player{0}",seatNo - 1)).gameObject;
        List<Transform> objChildrenList = new List<Transform>();

        foreach(Transform child in cardHolder.transform)
        {
            objChildrenList.Add(child);
        }
        for (int i = 0; i < objChildrenList.Count; ++i)
        {
            Destroy(objChildrenList[i].gameObject);
        }
        // The cards are sorted with PlayControl's SortByKey before layout.
        cardList = PlayControl.GetInstance().SortByKey(cardList);

        // multi centres the first row, where up to 12 cards sit 28 units apart. For example, 8
        // cards give multi 4, so x runs from -112 to 84. With 13 or more cards multi is 6, and
        // later cards wrap to rows 38 units lower.
        int multi = 0;
        if (cardList.Count > 12)
        {
            multi = 6;
        }
        else
        {
            multi = cardList.Count / 2;
        }
        for (int i = 0; i < cardList.Count; i++ )
        {
            GameObject Card_ = Resources.Load("Prefebs/CardNewBig") as GameObject;
            GameObject new_card_ = Instantiate(Card_, Vector3.zero, Quaternion.identity) as GameObject;
            new_card_.transform.SetParent(cardHolder.transform);
            new_card_.transform.localScale = Vector3.one;
            new_card_.name = "Card";
            // z drops by 0.01 per card, so each later card sits slightly nearer than the one
            // before.
            new_card_.transform.localPosition = new Vector3(28 * (i % 12 - multi), -38 * (i / 12), -0.01f * i);
            CardCreateNew cardScript = new_card_.GetComponent<CardCreateNew>();
            cardScript.CreateCardPlayed(cardList[i]);
        }
        // For a watcher, seat 1's settle cards also replace Player1 and rebuild the hand display,
        // and the ready button is disabled.
        if(seatNo == 1)  //该位置是自己的手牌
        {
            if(PlayControl.GetInstance()._IS_WATCHER_)
            {
                mBtnReadyEnableEffect.SetInteractable(false);
                PlayControl.GetInstance().ClearAllCardUI(true);
                PlayControl.GetInstance().Player1 = cardList;
                PlayControl.GetInstance().CreateMySelfHandCard();
            }
            else
            {
                mBtnReadyEnableEffect.SetInteractable(true);
            }
        }
    }

    public void ResetCountDown(bool needCountDown)
    {
        if(needCountDown)
        {
            mClockTimerObj.SetActive(true);
            TimeCount = 30;
            // Stopped before it is started so that only one SettleTimer coroutine runs.
            StopSettleTimer();
            StartSettleTimer();
        }
        else
        {
            TimeCount = 0;
            mClockTimerObj.SetActive(false);
        }
    }

    public void ShowNumsChange(int seatNo, int money = 0)
    {
        // Money labels use 1-based names winNum1 to winNum4, unlike the 0-based Player holders.
        GameObject moneyTextObj = mSettlePanel.transform.Find(string.Format("winNum{0}", seatNo)).gameObject;
        Text text = moneyTextObj.GetComponent<Text>();

        // Zero counts as a win and shows a leading "+" in gold; a loss shows in gray. Only seat 1
        // plays a sound and sets the banner.
        if (money >= 0)
        {
            text.text = string.Format("<color=#fbab02>+"+PlayControl.GetInstance().FormatNumsToString(money)+"</color>");
            if (seatNo == 1)
            {
                SoundPlayManage.PlayWinLoseEffect(true);
            }
        }
        else
        {
            text.text = string.Format("<color=#9c9c9c>{0}", PlayControl.GetInstance().FormatNumsToString(money) + "</color>");
            if (seatNo == 1)
            {
                SoundPlayManage.PlayWinLoseEffect(false);
            }
        }
        moneyTextObj.SetActive(true);
        GameObject endObj = mSettlePanel.transform.Find("Ending").gameObject;
        Image EndingImage = endObj.transform.GetComponent<Image>();
        if (seatNo == 1 && money>=0)
        {
            EndingImage.sprite = PlayControl.GetInstance().OtherImage.Get("win");
            EndingImage.SetNativeSize();
        }
            
        else if (seatNo == 1 && money < 0)
        {
            EndingImage.sprite = PlayControl.GetInstance().OtherImage.Get("lose");
            EndingImage.SetNativeSize();
        }
            
    }


    public void StartSettleTimer()
    {
        base.StartCoroutine("SettleTimer");
    }

    public void StopSettleTimer()
    {
        base.StopCoroutine("SettleTimer");
    }

    public void ClearSettlePanel()
    {
        TimeCount = 30;
        StopSettleTimer();
        // Four seats, with holders Player0 to Player3 and labels winNum1 to winNum4.
        for (int i = 0; i < 4; ++i)
        {
            GameObject cardHolder = mSettlePanel.transform.Find(string.Format("Player{0}", i)).gameObject;
            for (int j = 0; j < cardHolder.transform.childCount; j++)
            {
                if (cardHolder.transform.GetChild(j).name == "Card")
                {
                    Destroy(cardHolder.transform.GetChild(j).gameObject);
                }
            }
            GameObject showMoney = mSettlePanel.transform.Find(string.Format("winNum{0}", i+1)).gameObject;

            showMoney.SetActive(false);

        }

        mClockTimerText.text = string.Format("{0:D2}", TimeCount);

        mSettlePanel.SetActive(false);
    }
}
