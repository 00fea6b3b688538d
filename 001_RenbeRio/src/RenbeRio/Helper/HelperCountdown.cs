/*
 * Runs second-based countdowns on one persistent GameObject and reports the start, each new whole
 * second and completion through callbacks. Begin creates the host on first use, takes a pooled
 * CountdownData, runs its begin callback at once and returns a numeric id. Each Update moves newly
 * added entries into the working list and measures wall-clock time from DateTime.Now. It then
 * either keeps an entry for the next frame or fires its end callback and returns it to the pool.
 * Kill and KillByFlag return matching entries to the pool, after which the update pass skips and
 * drops them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

namespace RenbeRio.Helper
{
    public class HelperCountdown : MonoBehaviour
    {
        /// <summary>
        /// Host instance created by init and shared by the static methods.
        /// </summary>
        private static HelperCountdown countdown;

        /// <summary>
        /// Entries examined by the current update pass.
        /// </summary>
        private List<CountdownData> processList = new List<CountdownData>();
        /// <summary>
        /// Collects entries still running during a pass so they become the next frame's
        /// processList.
        /// </summary>
        private List<CountdownData> incompleteList = new List<CountdownData>();
        /// <summary>
        /// Entries created by add wait here until the next Update, so a callback that starts a
        /// countdown during the loop does not modify processList while foreach is enumerating it.
        /// </summary>
        private List<CountdownData> addList = new List<CountdownData>();

        /// <summary>
        /// Last issued id; add pre-increments it, so ids start at 1.
        /// </summary>
        private static uint UpdateID = 0;

        void Start()
        {
            // A second copy, such as one placed in a scene while the host already exists, destroys
            // its own GameObject.
            checkExistAndKillSelf();
        }

        void Update()
        {
            checkCountdown();
        }

        public static uint Begin(uint seconds, string flag = "null", System.Action begin = null,
            System.Action<uint> step = null, System.Action end = null)
        {
            if (countdown == null)
            {
                init();
            }
            return countdown.add(seconds, flag, begin, step, end);
        }

        public static void Kill(uint id)
        {
            if (countdown == null)
            {
                init();
            }
            // FindAll builds separate lists, so returning entries here leaves processList itself
            // unchanged. A returned entry has IsInUse false, is skipped by the next pass and is
            // not carried into incompleteList.
            countdown.processList.FindAll((data) => {return data.ID == id;}).ForEach(CountdownDataFactory.Return);
            countdown.addList.FindAll((data) => {return data.ID == id;}).ForEach(CountdownDataFactory.Return);
            countdown.incompleteList.FindAll((data) => {return data.ID == id;}).ForEach(CountdownDataFactory.Return);
        }

        public static bool Continues(string flag)
        {
            if (countdown == null)
            {
                return false;
            }
            // Only processList is searched, so a countdown started since the last Update is not
            // found yet.
            if (countdown.processList == null || countdown.processList.Count <=0)
            {
                return false;
            }
            var items = countdown.processList.FindAll(delegate (CountdownData data)
                                                      {
                                                          return data.Flag == flag;
                                                      });
            if (items.Count <= 0)
            {
                return false;
            }
            return true;
        }
        
        public static void KillByFlag(string flag)
        {
            if (countdown == null)
            {
                init();
            }
            countdown.processList.FindAll(delegate(CountdownData data)
                                          {
                                              return data.Flag == flag;
                                          }).ForEach(CountdownDataFactory.Return);
            DebugLog.Log("KillByFlag processList {0}", flag);
            countdown.addList.FindAll(delegate (CountdownData data) {
                return data.Flag == flag;
            }).ForEach(CountdownDataFactory.Return);
            DebugLog.Log("KillByFlag addList {0}", flag);
            countdown.incompleteList.FindAll(delegate (CountdownData data) {
                return data.Flag == flag;
            }).ForEach(CountdownDataFactory.Return);
            DebugLog.Log("KillByFlag incompleteList {0}", flag);
        }

        private void checkExistAndKillSelf()
        {
            if (countdown != null && countdown.gameObject != gameObject)
            {
                Destroy(gameObject);
            }
        }

        private void checkCountdown()
        {
            takeNewAddOne2ProcessList();
            if (processList.Count == 0) return;
            foreach (var data in processList)
            {
                if (!data.IsInUse)
                {
                    continue;
                }

                // Ticks are 100 ns units, so dividing by 10,000,000 gives whole seconds: 2.7 s
                // after the start gives 2.
                uint elapsedSeconds = (uint) ((DateTime.Now.Ticks - data.BeginTime) / 10000000);
                if (elapsedSeconds < data.SecondsToCountdown)
                {
                    // A step fires once per new whole second. Because elapsedSeconds starts at -1,
                    // the first pass at 0 s reports the full count, such as 10.
                    if(data.elapsedSeconds < elapsedSeconds)
                    {
                        data.elapsedSeconds = (int)elapsedSeconds;
                        data.OnStep(elapsedSeconds);
                    }
                    incompleteList.Add(data);
                }
                else
                {
                    DebugLog.Log("checkCountdown OnEnd: {0}", data.Flag);
                    // A final step with elapsed at or past the target passes 0 remaining before
                    // the end callback runs.
                    data.OnStep(elapsedSeconds);
                    data.OnEnd();
                    CountdownDataFactory.Return(data);
                    DebugLog.Log("checkCountdown OnEnd: {0}, Finish", data.Flag);
                }
            }
            takeIncompleteOne2ProcessList();
        }

        private void takeNewAddOne2ProcessList()
        {
            processList.AddRange(addList);
            addList.Clear();
        }

        private void takeIncompleteOne2ProcessList()
        {
            // Finished and returned entries are dropped here, since only incompleteList carries
            // over into the next frame.
            processList.Clear();
            processList.AddRange(incompleteList);
            incompleteList.Clear();
        }

        private static void init()
        {
            GameObject go = new GameObject("Countdown");
            // DontDestroyOnLoad keeps the host and its countdowns alive across scene loads.
            DontDestroyOnLoad(go);
            countdown = go.AddComponent<HelperCountdown>();
        }

        private uint add(uint seconds, string flag, System.Action begin = null, System.Action<uint> step = null, System.Action end = null)
        {
            var data = CountdownDataFactory.Create();
            data.ID = ++UpdateID;
            data.Flag = flag;
            data.BeginTime = DateTime.Now.Ticks;
            data.SecondsToCountdown = seconds;
            data.elapsedSeconds = -1;
            data.BeginCallback = begin;
            data.StepCallback = step;
            data.EndCallback = end;
            addList.Add(data);
            // The begin callback runs synchronously, before the id is returned to the caller.
            data.OnBegin();
            return data.ID;
        }

        /// <summary>
        /// Pools CountdownData objects. Create reuses a queued object or allocates a new one, and
        /// Return marks it unused, queues it and clears its callbacks so they are no longer
        /// referenced.
        /// </summary>
        private static class CountdownDataFactory
        {
            private static Queue<CountdownData> unusedList = new Queue<CountdownData>();

            private static List<CountdownData> inUseList = new List<CountdownData>();

            public static CountdownData Create()
            {
                CountdownData data = null;
                if(unusedList.Count > 0)
                {
                    data = unusedList.Dequeue();
                }
                else
                {
                    data = new CountdownData();
                }
                data.IsInUse = true;
                inUseList.Add(data);
                return data;
            }

            public static void Return(CountdownData data)
            {
                // An entry that is already returned and still unused is ignored, so killing the
                // same id twice does not queue it twice.
                if (!data.IsInUse)
                {
                    return;
                }
                data.IsInUse = false;
                unusedList.Enqueue(data);
                inUseList.Remove(data);
                DebugLog.Log("Return CountdownData");
                data.BeginCallback = null;
                data.StepCallback = null;
                data.EndCallback = null;
            }

        }

        private class CountdownData
        {
            public uint ID;
            public string Flag;
            public bool IsInUse;
            public long BeginTime;
            public uint SecondsToCountdown;
            public int elapsedSeconds;
            public System.Action BeginCallback;
            public System.Action<uint> StepCallback;
            public System.Action EndCallback;
        
            public void OnBegin()
            {
                if (BeginCallback != null)
                {
                    try
                    {
                        BeginCallback();
                    }
                    catch (System.Exception e)
                    {
                        DebugLog.UnityLogException(e);
                        BeginCallback = null;
                    }
                }
            }
        
            public void OnStep(uint elapsedSeconds)
            {
                if (StepCallback != null)
                {
                    try
                    {
                        // Receives remaining seconds, not elapsed ones: a target of 10 with 3
                        // elapsed passes 7, and anything at or past the target passes 0.
                        StepCallback(elapsedSeconds < SecondsToCountdown ? SecondsToCountdown - elapsedSeconds : 0);
                    }
                    catch (System.Exception e)
                    {
                        // A throwing callback is logged and cleared so it is not called again for
                        // this entry, while the countdown itself continues.
                        DebugLog.UnityLogException(e);
                        StepCallback = null;
                    }
                }
            }
        
            public void OnEnd()
            {
                if (EndCallback != null)
                {
                    try
                    {
                        EndCallback();
                    }
                    catch (System.Exception e)
                    {
                        DebugLog.UnityLogException(e);
                        EndCallback = null;
                    }
                }
            }
        }
    }
}
