/*
 * Shows a countdown in TimeLabel. Awake starts a SecondsCountDown and a coroutine that writes
 * LeftSeconds to the label once a second. This repeats until the count turns negative or EndCount
 * stops it and clears the label.
 */
using System;
using System.Collections;
using Eldeto.Game.MaJiang.Base;
using Eldeto.Game.Utility.Common;
using UnityEngine;

public class PrepareLeaveTime : MonoBehaviour
{
    private SecondsCountDown m_Count;

    public UILabel TimeLabel;
    public static DateTime LastGameEndTime = new DateTime(0);

    private bool m_IsDoing;
    void Awake()
    {
        m_Count = new SecondsCountDown();
        int passSecond = MaJiangGameModule.Instance.PrepareWaitSeconds;

        // Ticks of 0 means no game end has been recorded. Otherwise whole elapsed seconds are
        // subtracted: a 15-second wait ended 6.7 seconds ago starts at 9, and once elapsed reaches
        // the wait the full wait is used.
        if (LastGameEndTime.Ticks > 0)
        {
            TimeSpan timeSpan = (DateTime.Now - LastGameEndTime);
            if (timeSpan.TotalSeconds < passSecond)
            {
                passSecond -= (int) timeSpan.TotalSeconds;
            }
        }
        m_Count.Begin(passSecond);
        m_IsDoing = true;

        StartCoroutine(RefreshPerSecond());
    }

    IEnumerator RefreshPerSecond()
    {
        while (m_IsDoing)
        {
            int seconds = m_Count.LeftSeconds;
            if (seconds >= 0)
            {
                TimeLabel.text = seconds.ToString();
            }
            else
            {
                m_IsDoing = false;
            }
            yield return new WaitForSeconds(1);
        }
    }

    public void EndCount()
    {
        m_IsDoing = false;
        TimeLabel.text = string.Empty;
    }
}
