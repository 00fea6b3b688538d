/*
 * Runs work on the .NET thread pool and carries callbacks back to one consuming thread through
 * locked queues. RunAsync and RunAsyncWithCB queue pool work items. SubmitTaskToMainThread adds a
 * callback to an immediate list or, when the delay is positive, to a delayed list timed by a
 * shared Stopwatch. Nothing in the queues runs until RunCallBackOnMainThread drains the due items
 * on the calling thread, so the thread meant to run the callbacks must call it regularly. Every
 * list is reached through Instance, so all callers share one set of queues.
 */
using RenbeRio;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
namespace RenbeRio.Helper
{
    public class AsyncModel : Singleton<AsyncModel>
    {
        /// <summary>
        /// Counts pool tasks queued or running; it is changed with Interlocked because pool threads
        /// decrement it.
        /// </summary>
        private int numThreads;
        int maxThreads = 8;
        /// <summary>
        /// _actions and _delayed are filled from any thread under their locks. The m_Current lists
        /// are snapshots used only inside RunCallBackOnMainThread.
        /// </summary>
        private List<QueueItem> _actions = new List<QueueItem>();
        private List<DelayedQueueItem> _delayed = new List<DelayedQueueItem>();
        private List<QueueItem> m_CurrentActions = new List<QueueItem>();
        private List<DelayedQueueItem> m_CurrentDelayed = new List<DelayedQueueItem>();
        /// <summary>
        /// Started once per process; delays and due times are in milliseconds on this clock.
        /// </summary>
        private static readonly Stopwatch clock = Stopwatch.StartNew();

        public AsyncModel()
        {
        }

        /// <summary>
        /// The callback is queued in finally, so it runs even when asyncTask throws; in that case
        /// it receives default(T), for example 0 for int or null for a reference type. Exceptions
        /// from either part are logged and not rethrown. CbInMain runs only when
        /// RunCallBackOnMainThread next drains the queue.
        /// </summary>
        public void RunAsyncWithCB<T>(Func<T> asyncTask, Action<T> CbInMain)
        {
            RunAsync(() =>
            {
                T result = default(T);
                try
                {
                    result = asyncTask();
                }
                catch (Exception ex)
                {
                    Eldeto.Common.Debugger.LogTimeErr(ex + " \n" + ex.StackTrace, new object[0]);
                }
                finally
                {
                    if (CbInMain != null)
                    {
                        SubmitTaskToMainThread(() =>
                        {
                            try
                            {
                                CbInMain(result);
                            }
                            catch (Exception ex)
                            {
                                Eldeto.Common.Debugger.LogTimeErr(ex + " \n" + ex.StackTrace, new object[0]);
                            }
                        });
                    }
                }
            });
        }

        public void RunAsync(Action asyncTask)
        {
            Interlocked.Increment(ref numThreads);
            // The length of the state array tells runTask the delegate shape: one element is an
            // Action, two elements are an Action<object> and its argument.
            ThreadPool.QueueUserWorkItem(new WaitCallback(runTask), new object[] { asyncTask });
        }

        public void RunAsync(Action<object> asyncTask, object para)
        {
            Interlocked.Increment(ref numThreads);
            ThreadPool.QueueUserWorkItem(new WaitCallback(runTask), new object[] { asyncTask, para });
        }

        private void runTask(object state)
        {
            try
            {
                object[] obj = (object[])state;
                if (obj.Length == 1)
                {
                    Action task = (Action)obj[0];
                    task();
                }
                else
                {
                    Action<object> task = (Action<object>)obj[0];
                    task(obj[1]);
                }
            }
            finally
            {
                // Runs even if the task throws, so numThreads stays balanced; the exception itself
                // is not caught here.
                Interlocked.Decrement(ref numThreads);
            }
        }

        /// <summary>
        /// Copying and clearing under the lock, then running outside it, lets callbacks submit new
        /// work without blocking, and items they add wait for the next call. A callback that throws
        /// stops the rest of this pass, and the items it skips have already left the queue.
        /// </summary>
        public void RunCallBackOnMainThread()
        {
            lock (Instance._actions)
            {
                m_CurrentActions.Clear();
                m_CurrentActions.AddRange(Instance._actions);
                Instance._actions.Clear();
            }
            for (int i = 0; i < m_CurrentActions.Count; i++)
            {
                QueueItem task = m_CurrentActions[i];
                // A non-null para selects Action<object>, so the Action<object> overload of
                // SubmitTaskToMainThread needs a non-null paraes.
                if (task.para != null)
                {
                    Action<object> para = (Action<object>)task.action;
                    para(task.para);
                }
                else
                {
                    Action action = (Action)task.action;
                    action();
                }
            }

            lock (Instance._delayed)
            {
                m_CurrentDelayed.Clear();
                //把_delayed中时间到了的元素放到 m_CurrentDelayed中
                float time = clock.ElapsedMilliseconds;
                for (int i = 0; i < Instance._delayed.Count; i++)
                {
                    var item = Instance._delayed[i];
                    if (item == null)
                    {
                        continue;
                    }
                    // For example, an item submitted at 1000 ms with a 500 ms delay has time 1500.
                    // A pass at 1499 ms skips it, and a pass at 1500 ms or later runs it.
                    if (item.time <= time)
                    {
                        m_CurrentDelayed.Add(item);
                    }
                }

                // Due items are removed in a second loop, so _delayed is not changed while the
                // first loop walks it.
                for (int i = 0; i < m_CurrentDelayed.Count; i++)
                {
                    var item = m_CurrentDelayed[i];
                    Instance._delayed.Remove(item);
                }
            }

            //执行时间到了的元素
            for (int i = 0; i < m_CurrentDelayed.Count; i++)
            {
                var item = m_CurrentDelayed[i];
                if (item.para != null)
                {
                    Action<object> para = (Action<object>)item.action;
                    para(item.para);
                }
                else
                {
                    Action action = (Action)item.action;
                    action();
                }
            }
        }

        /// <summary>
        /// delayTime is in milliseconds; zero or a negative value goes straight to the immediate
        /// queue for the next pass.
        /// </summary>
        public void SubmitTaskToMainThread(Action callBack, float delayTime = 0)
        {
            if (delayTime > 0)
            {
                lock (Instance._delayed)
                {
                    Instance._delayed.Add(new DelayedQueueItem()
                    {
                        time = clock.ElapsedMilliseconds + delayTime,
                        action = callBack,
                        para = null
                    });
                }
            }
            else
            {
                lock (Instance._actions)
                {
                    Instance._actions.Add(new QueueItem()
                    {
                        action = callBack,
                        para = null
                    });
                }
            }
        }

        /// <summary>
        /// Routes the callback the same way as the overload above; paraes is passed to callBack
        /// when it runs.
        /// </summary>
        public void SubmitTaskToMainThread(Action<object> callBack, float time_, object paraes)
        {
            if (time_ > 0)
            {
                lock (Instance._delayed)
                {
                    Instance._delayed.Add(new DelayedQueueItem()
                    {
                        time = clock.ElapsedMilliseconds + time_,
                        action = callBack,
                        para = paraes
                    });
                }
            }
            else
            {
                lock (Instance._actions)
                {
                    Instance._actions.Add(new QueueItem()
                    {
                        action = callBack,
                        para = paraes
                    });
                }
            }
        }
        /// <summary>
        /// action holds either an Action or an Action&lt;object&gt;, and the dispatch loops use
        /// para to choose between them.
        /// </summary>
        public class QueueItem
        {
            public object action;
            public object para;
        }
        public class DelayedQueueItem
        {
            public float time;
            public object action;
            public object para;
        }

    }
}
