/*
 * Runs one-shot delayed callbacks from a single persistent "Timer" object, created on first use by
 * Wait, Kill or KillByFlag. New timers go into mAdd. Each frame, Update moves them into mWait,
 * runs those whose deadline tick has passed, and carries the rest over through mSave. Killing does
 * not remove an entry: it nulls the callback, so the entry is dropped without running when it
 * comes due. Copies found on other objects destroy themselves in Start.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace RenbeRio.Helper
{
    /// <summary>
    /// 脚本：计时器
    /// </summary>
    public class HelperTimer : MonoBehaviour
    {
        /// <summary>
        /// Pre-incremented in Add, so the first id is 1 and 0 is never issued. Kill(0) matches
        /// nothing.
        /// </summary>
        static uint UpdateID = 0; // 当前ID，唯一值

        /// <summary>
        /// The shared instance used by the static methods. It is set only by Init, so a component
        /// placed by hand does not register itself here.
        /// </summary>
        static HelperTimer mTimer;

        List<TimerData> mWait = new List<TimerData>();
        List<TimerData> mSave = new List<TimerData>();
        List<TimerData> mAdd = new List<TimerData>();

        // 若存在Timer对象，则销毁自身
        void Start()
        {
            CheckExistAndKillSelf();
        }

        // 若mTimer不在当前对象上，则销毁当前对象
        void CheckExistAndKillSelf()
        {
            // If mTimer is still null, this component stays alive, but Wait will still create a
            // separate Timer object.
            if (mTimer != null && mTimer.gameObject != gameObject)
            {
                Destroy(gameObject);
            }
        }

        void Update()
        {
            // Timers added during this frame, including from callbacks run below, sit in mAdd.
            // This keeps mWait from being changed while the foreach walks it.
            mWait.AddRange(mAdd);
            mAdd.Clear();

            // Nothing is due, so the rebuild below can be skipped.
            if (mWait.Count == 0) { return; }

            foreach (TimerData item in mWait)
            {
                // Compares against wall-clock ticks, so timers ignore Time.timeScale and follow
                // changes to the system clock. A delay of 0 or less fires on the next frame.
                if (DateTime.Now.Ticks > item.time)
                {
                    // A throwing callback is swallowed, so it neither stops the other callbacks
                    // nor loses the timers still pending. Each callback runs once, because due
                    // entries are not copied to mSave.
                    try
                    {
                        if (item.func != null)
                        {
                            item.func();
                        }
                    }
                    catch
                    {
                    }
                }
                else
                {
                    mSave.Add(item);
                }
            }
            // mWait is rebuilt from only the entries not yet due.
            mWait.Clear();
            mWait.AddRange(mSave);
            mSave.Clear();
        }

        /// <summary>
        /// 添加定时器
        /// </summary>
        /// <param name="time">timeout</param>
        /// <param name="func">回调函数</param>
        /// <param name="flag">标识，用于分组管理</param>
        public uint Add(float time, TimerHandle func, string flag)
        {
            TimerData data = new TimerData();
            // Ids are unique across all instances because the counter is static.
            data.id = ++UpdateID;
            // One second is 10,000,000 ticks, so 1.5 s gives 15,000,000. The long cast holds
            // delays far beyond any practical timeout.
            data.time = DateTime.Now.Ticks + (long)((double)time * 10000000);
            data.func = func;
            data.flag = flag;
            mAdd.Add(data);
            return data.id;
        }

        /// <summary>
        /// 等待时间
        /// </summary>
        /// <param name="time">time</param>
        /// <param name="func">func</param>
        /// <param name="flag">flag</param>
        /// <returns>UInt32.</returns>
        public static uint Wait(float time, TimerHandle func, string flag = "null")
        {
            // Lazily creates the service, so a Wait issued before any scene setup still works.
            if (mTimer == null)
            {
                Init();
            }
            return mTimer.Add(time, func, flag);
        }

        /// <summary>
        /// 杀定时器
        /// </summary>
        /// <param name="id">根据ID杀定时器</param>
        public static void Kill(uint id)
        {
            if (mTimer == null)
            {
                Init();
            }
            // All three lists are searched, because the timer may still be staged in mAdd. mSave
            // is normally empty between frames.
            for (int i = 0; i < mTimer.mWait.Count; i++)
            {
                if (mTimer.mWait[i].id == id)
                {
                    // The entry stays in the list until its deadline and is then dropped without
                    // running.
                    mTimer.mWait[i].func = null;
                }
            }

            foreach (TimerData item in mTimer.mAdd)
            {
                if (item.id == id)
                {
                    item.func = null;
                }
            }

            foreach (TimerData item in mTimer.mSave)
            {
                if (item.id == id)
                {
                    item.func = null;
                }
            }
        }

        /// <summary>
        /// 根据标识杀定时器
        /// </summary>
        public static void KillByFlag(string flag)
        {
            if (mTimer == null)
            {
                Init();
            }
            for (int i = 0; i < mTimer.mWait.Count; i++)
            {
                // Compared with ==. Timers added without a flag share "null", so
                // KillByFlag("null") cancels all of them.
                if (mTimer.mWait[i].flag == flag)
                {
                    mTimer.mWait[i].func = null;
                }
            }

            foreach (TimerData item in mTimer.mAdd)
            {
                if (item.flag == flag)
                {
                    item.func = null;
                }
            }

            foreach (TimerData item in mTimer.mSave)
            {
                if (item.flag == flag)
                {
                    item.func = null;
                }
            }
        }

        // 初始化服务
        static void Init()
        {
            GameObject temp = new GameObject("Timer");
            // Kept across scene loads, so pending timers survive scene changes.
            UnityEngine.Object.DontDestroyOnLoad(temp);
            // mTimer is assigned before the new component's Start runs, so that Start finds mTimer
            // on its own object and keeps it.
            mTimer = temp.AddComponent<HelperTimer>();
        }

    }

    public class TimerData
    {
        public uint id;
        public string flag;
        /// <summary>
        /// An absolute deadline in DateTime ticks, not a delay.
        /// </summary>
        public long time;
        public TimerHandle func;
    }
}
