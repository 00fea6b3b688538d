/*
 * Runs callbacks after a delay measured with DateTime.Now. Wait creates a Timer object on first
 * use and queues the callback. Each Update runs every due callback once and keeps the rest.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using RenbeRio.Helper;

class Timer : MonoBehaviour
{
    List<TimerData> mWait = new List<TimerData>();
    List<TimerData> mSave = new List<TimerData>();
    List<TimerData> mAdd = new List<TimerData>();

    static Timer mTimer;

    void Update()
    {
        // New entries wait in mAdd until the next Update, so Wait calls made inside a callback
        // never change mWait during the loop.
        mWait.AddRange(mAdd);
        mAdd.Clear();

        if (mWait.Count == 0)
        {
            return;
        }

        foreach (var item in mWait)
        {
            if (DateTime.Now.Ticks > item.time)
            {
                // An exception from a callback is swallowed, and the entry is still dropped.
                try
                {
                    if (item.func != null)
                    {
                        item.func();
                    }
                }
                catch { }
            }
            else
            {
                mSave.Add(item);
            }
        }

        mWait.Clear();
        mWait.AddRange(mSave);
        mSave.Clear();
    }

    public void Add(float time, TimerHandle func)
    {
        TimerData data = new TimerData();
        // Converts seconds to 100 ns ticks: 1.5 gives 15,000,000.
        data.time = DateTime.Now.Ticks + (long)((double)time * 10000000);
        data.func = func;

        mAdd.Add(data);
    }

    public static void Wait(float time, TimerHandle func)
    {
        if (mTimer == null)
        {
            Init();
        }

        mTimer.Add(time, func);
    }

    static void Init()
    {
        GameObject obj = new GameObject("Timer");
        mTimer = obj.AddComponent<Timer>();
    }
}
