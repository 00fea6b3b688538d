/*
 * Runs the end-of-round settlement panel found under "UGUIPanels/SettlePanel". createSettleCard
 * lays out one seat's remaining cards and, for seat 1, starts a 30-second countdown and sets the
 * ready button; ShowNumsChange writes each seat's score change and, for seat 1, a win, lose or
 * draw banner; ClearSettlePanel empties and hides everything. TimeCount is the shared state: the
 * SettleTimer coroutine calls CountTimer once a second, which decrements it and shows it on the
 * Clock, and on reaching 0 a non-watcher outside match rooms leaves the table. StopSettleTimer
 * sets it to -1 and stops the coroutines so the countdown cannot fire.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

using Eldeto.Common;
using RenbeRio.Manager;
using RenbeRio.Modules;

public class SettleScriptDDZ3P : MonoBehaviour
{
    /// <summary>
    /// -1 means no countdown; it is set to 30 when a countdown starts.
    /// </summary>
    int TimeCount = -1;


    /// <summary>
    /// Clearing on Awake makes the panel start hidden and empty.
    /// </summary>
    void Awake()
    {
        ClearSettlePanel();
        StartCoroutine("CountTimer");

    }

    /// <summary>
    /// One countdown tick. From 30 the first tick shows "29"; once a tick finds 0 it returns before
    /// decrementing, so a non-watcher's count stays at 0 and every later tick returns the same way.
    /// </summary>
    void CountTimer()
    {
        // In a match room the player does not leave, but the tick still returns here.
        if (TimeCount == 0 && !PlayControlDDZ3P.GetInstance()._IS_WATCHER_)
        {
            //离开
            if (!HallLogic.CurrentRoom.isMatchRoom)
                PlayControlDDZ3P.GetInstance().ClickLeave();
            return;
        }
        // A watcher passes the 0 check and keeps decrementing into negative numbers.
        TimeCount--;

        GameObject Obj_UGUIPanels = GameObject.Find("UGUIPanels");
        GameObject Obj_SettlePanel = Obj_UGUIPanels.transform.Find("SettlePanel").gameObject;
        GameObject Obj_Clock = Obj_SettlePanel.transform.Find(string.Format("Clock")).gameObject;
        int tempTime = 0;
        // Negative counts display as 0.
        if (TimeCount > 0)
        {
            tempTime = TimeCount;
        }
        else
        {
            tempTime = 0;
        }
        // D2 pads to two digits, e.g. 5 shows as "05".
        Obj_Clock.transform.GetComponentInChildren<Text>().text = string.Format("{0:D2}", tempTime);
    }

    /// <summary>
    /// Runs until StopAllCoroutines, ticking once after each one-second wait.
    /// </summary>
    IEnumerator SettleTimer()
    {
        while (true)
        {

            yield return new WaitForSeconds(1.0f);
            CountTimer();
        }
    }




    public void createSettleCard(int seatNo, List<int> cardList)
    {
        GameObject Obj_UGUIPanels = GameObject.Find("UGUIPanels");
        GameObject Obj_SettlePanel = Obj_UGUIPanels.transform.Find("SettlePanel").gameObject;
        Obj_SettlePanel.SetActive(true);

        // Set for any seat, but only seat 1 outside JJ rooms starts the coroutine below.
        TimeCount = 30;

        // seatNo is 1-based: seat 1 fills "Player0".
        GameObject Obj_Player = Obj_SettlePanel.transform.Find(string.Format("Player{0}", seatNo - 1)).gameObject;
        // Every child of the seat node is removed here, not only "Card" objects; copying to a list
        // first keeps the enumeration separate from the destroys.
        List<Transform> lstTsf = new List<Transform>();
        foreach (Transform tsf in Obj_Player.transform)
        {
            lstTsf.Add(tsf);
        }
        for (int j = 0; j < lstTsf.Count; j++)
        {
            GameObject.Destroy(lstTsf[j].gameObject);
        }

        // The argument is replaced by the sorted list that SortByKey returns.
        cardList = PlayControlDDZ3P.GetInstance().SortByKey(cardList);
        // tmpNums centers the first row. Up to 10 cards use count / 2, e.g. 6 cards give tmpNums 3
        // and x from -84 to 56; more cards use rows of 10 offset by 5, so card 12 sits at column
        // 2, row 1, which is (-84, -38).
        int tmpNums = 0;
        if (cardList.Count > 10)
        {
            tmpNums = 5;
        }
        else
        {
            tmpNums = cardList.Count / 2;
        }
        for (int i = 0; i < cardList.Count; i++)
        {

            GameObject _prefab = Resources.Load("Prefebs/CardNewBig") as GameObject;
            GameObject Obj_CardItem = GameObject.Instantiate(_prefab, Vector3.zero, Quaternion.identity) as GameObject;
            Obj_CardItem.transform.SetParent(Obj_Player.transform);
            Obj_CardItem.transform.localScale = Vector3.one;
            Obj_CardItem.name = string.Format("Card");
            // Each card also moves 0.01 further back in z, keeping the cards in a fixed order.
            Obj_CardItem.transform.localPosition = new Vector3(28 * (i % 10 - tmpNums), -38 * (i / 10), -0.01f * i);
            CardCreateNew cardCreate = Obj_CardItem.GetComponent<CardCreateNew>();
            cardCreate.CreateCardPlayed(cardList[i]);
        }
        // Only seat 1's call touches the clock, the ready button and the watcher's hand.
        if (seatNo == 1)
        {
            if (!HallLogic.CurrentRoom.isJJRoom)
            {
                // Stopping first leaves a single SettleTimer running; StopAllCoroutines also stops
                // any other coroutine on this component.
                StopSettleTimer();
                StartSettleTimer();
            }
            else
            {
                // In JJ rooms the clock is hidden and no countdown runs.
                GameObject Obj_Clock = Obj_SettlePanel.transform.Find(string.Format("Clock")).gameObject;
                Obj_Clock.SetActive(false);
            }

            // A watcher gets a disabled ready button, and the hand UI is rebuilt from seat 1's
            // settled cards through Player1.
            if (PlayControlDDZ3P.GetInstance()._IS_WATCHER_)
            {
                Obj_SettlePanel.transform.Find("Btn_ready").transform.GetComponent<ButtonEnableEffect>().SetInteractable(false);
                PlayControlDDZ3P.GetInstance().ClearAllCardUI(true);
                PlayControlDDZ3P.GetInstance().Player1 = cardList;
                PlayControlDDZ3P.GetInstance().CreateMySelfHandCard();
            }
            else
            {
                Obj_SettlePanel.transform.Find("Btn_ready").transform.GetComponent<ButtonEnableEffect>().SetInteractable(true);
            }
        }
    }

    public void ShowNumsChange(int seatNo, int money = 0, bool isDraw = false)
    {
        GameObject Obj_UGUIPanels = GameObject.Find("UGUIPanels");
        GameObject Obj_SettlePanel = Obj_UGUIPanels.transform.Find("SettlePanel").gameObject;
        // winNum objects are named 1 to 3 by seatNo itself, unlike the Player0 to Player2 nodes.
        GameObject Obj_winNum = Obj_SettlePanel.transform.Find(string.Format("winNum{0}", seatNo)).gameObject;
        // Zero counts as a gain and is shown with a "+" and the gold color; seat 1 also plays the
        // matching win or lose sound.
        if (money >= 0)
        {
            Obj_winNum.GetComponent<Text>().text = string.Format("<color=#fbab02>+" + PlayControlDDZ3P.GetInstance().FormatNumsToString(money) + "</color>");
            if (seatNo == 1)
            {
                SoundPlayManageDDZ3P.PlayWinLoseEffect(true);
            }
        }
        else
        {
            Obj_winNum.GetComponent<Text>().text = string.Format("<color=#9c9c9c>{0}", PlayControlDDZ3P.GetInstance().FormatNumsToString(money) + "</color>");
            if (seatNo == 1)
            {
                SoundPlayManageDDZ3P.PlayWinLoseEffect(false);
            }
        }
        Obj_winNum.SetActive(true);

        GameObject Obj_Ending = Obj_SettlePanel.transform.Find(string.Format("Ending")).gameObject;
        // Only seat 1 gets a banner, and isDraw wins over money: money 0 with isDraw false shows
        // the win banner, and any money with isDraw true shows the draw banner.
        if (seatNo == 1
            && money >= 0
            && !isDraw
            )
        {
            // The previous banner is destroyed first, so "Ending" holds a single Settle_Flag.
            for (int i = 0; i < Obj_Ending.transform.childCount; i++)
            {
                GameObject.Destroy(Obj_Ending.transform.GetChild(i).gameObject);
            }
            GameObject _prefab2 = Resources.Load("Prefebs/Settle_win") as GameObject;
            GameObject Obj_Settle_Flag = GameObject.Instantiate(_prefab2, Vector3.zero, Quaternion.identity) as GameObject;
            Obj_Settle_Flag.transform.SetParent(Obj_Ending.transform);
            Obj_Settle_Flag.transform.localScale = Vector3.one;
            Obj_Settle_Flag.transform.localPosition = Vector3.zero;
            Obj_Settle_Flag.name = string.Format("Settle_Flag");

        }
        else if (seatNo == 1
            && money < 0
            && !isDraw)
        {
            for (int i = 0; i < Obj_Ending.transform.childCount; i++)
            {
                GameObject.Destroy(Obj_Ending.transform.GetChild(i).gameObject);
            }
            GameObject _prefab2 = Resources.Load("Prefebs/Settle_lose") as GameObject;
            GameObject Obj_Settle_Flag = GameObject.Instantiate(_prefab2, Vector3.zero, Quaternion.identity) as GameObject;
            Obj_Settle_Flag.transform.SetParent(Obj_Ending.transform);
            Obj_Settle_Flag.transform.localScale = Vector3.one;
            Obj_Settle_Flag.transform.localPosition = Vector3.zero;
            Obj_Settle_Flag.name = string.Format("Settle_Flag");
        }
        else if (seatNo == 1
            && isDraw)
        {
            for (int i = 0; i < Obj_Ending.transform.childCount; i++)
            {
                GameObject.Destroy(Obj_Ending.transform.GetChild(i).gameObject);
            }
            GameObject _prefab2 = Resources.Load("Prefebs/Settle_Draw") as GameObject;
            GameObject Obj_Settle_Flag = GameObject.Instantiate(_prefab2, Vector3.zero, Quaternion.identity) as GameObject;
            Obj_Settle_Flag.transform.SetParent(Obj_Ending.transform);
            Obj_Settle_Flag.transform.localScale = Vector3.one;
            Obj_Settle_Flag.transform.localPosition = Vector3.zero;
            Obj_Settle_Flag.name = string.Format("Settle_Flag");
        }
    }

    /// <summary>
    /// Does not stop a coroutine already running; createSettleCard calls StopSettleTimer first.
    /// </summary>
    public void StartSettleTimer()
    {
        TimeCount = 30;
        StartCoroutine("SettleTimer");
    }

    public void StopSettleTimer()
    {
        // -1 keeps CountTimer's zero check from matching after a stop.
        TimeCount = -1;

        StopAllCoroutines();
    }

    public void ClearSettlePanel()
    {
        GameObject Obj_UGUIPanels = GameObject.Find("UGUIPanels");
        GameObject Obj_SettlePanel = Obj_UGUIPanels.transform.Find("SettlePanel").gameObject;

        StopSettleTimer();

        // Covers the three seats, Player0 to Player2 and winNum1 to winNum3; only "Card" children
        // are removed here.
        for (int j = 0; j < 3; j++)
        {
            GameObject Obj_Player = Obj_SettlePanel.transform.Find(string.Format("Player{0}", j)).gameObject;
            for (int i = 0; i < Obj_Player.transform.childCount; i++)
            {
                if ((Obj_Player.transform.GetChild(i) as Transform).name == "Card")
                    GameObject.Destroy((Obj_Player.transform.GetChild(i) as Transform).gameObject);
            }
            GameObject Obj_winNum = Obj_SettlePanel.transform.Find(string.Format("winNum{0}", j + 1)).gameObject;
            Obj_winNum.SetActive(false);
        }
        GameObject Obj_Clock = Obj_SettlePanel.transform.Find(string.Format("Clock")).gameObject;
        // TimeCount is -1 after StopSettleTimer, which D2 formats as "-01".
        Obj_Clock.transform.GetComponentInChildren<Text>().text = string.Format("{0:D2}", TimeCount);
        Obj_SettlePanel.SetActive(false);
    }


}
