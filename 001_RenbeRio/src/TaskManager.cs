/*
 * Runs coroutines as tasks that can be paused, stopped and nested, all driven by one hidden
 * MonoBehaviour kept across scene loads. Each Task starts its own driver coroutine as soon as it
 * is constructed, but stays paused until Start or UnPause. The driver steps the user's IEnumerator
 * itself and descends into any IEnumerator it yields. TaskManager keeps the tasks it created so
 * they can be stopped together, and a global Pause idles every task. When a task ends, whether it
 * finishes or is stopped, its finish callback runs and it removes itself from the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TaskManager : RenbeRio.Singleton<TaskManager>
{
    public bool Pause { get; set; }

    protected override void OnCreate()
    {
        Pause = false;
    }

    /// <summary>
    /// Holds only tasks made through CreatTask. Tasks built directly, as TaskRunner does, never
    /// enter this list, so StopAllTask does not reach them.
    /// </summary>
    private List<Task> mTasks = new List<Task>();

    public Task CreatTask(IEnumerator coroutine, bool autoStart = true, Action finish = null)
    {
        Task task = new Task(coroutine, finish);
        mTasks.Add(task);
        if (autoStart == true)
        {
            task.Start();
        }
        return task;
    }

    public void RemoveTask(Task task)
    {
        // Tasks not in the list are ignored, so a task's self-removal when it ends is harmless
        // after StopAllTask has cleared the list.
        int index = mTasks.FindIndex((item) => { return item == task; });
        if (index >= 0)
        {
            task.Stop();
            mTasks.RemoveAt(index);
        }
    }

    public void StopAllTask()
    {
        for (int i = 0; i < mTasks.Count; i++)
        {
            if (mTasks[i] != null)
            {
                mTasks[i].Stop();
            }
        }
        mTasks.Clear();
    }

    public class Task
    {
        private static class TTaskRunner
        {
            static Runner mRunner;

            static TTaskRunner()
            {
                // Runs on first use of TTaskRunner, so the runner GameObject appears only when the
                // first task is constructed.
                mRunner = new GameObject("TaskRunner").AddComponent<Runner>();
                UnityEngine.Object.DontDestroyOnLoad(mRunner.gameObject);
            }

            public static void Run(IEnumerator coroutine)
            {
                mRunner.StartCoroutine(coroutine);
            }

            private class Runner : MonoBehaviour
            {
            }
        }

        private bool mInCircle;
        private bool mPaused;
        private IEnumerator mRunner;
        /// <summary>
        /// Parent coroutines waiting on a nested one; the top one is resumed when the current
        /// coroutine ends.
        /// </summary>
        private Stack<IEnumerator> mStandbyers = new Stack<IEnumerator>();
        private Action mFinish;

        public Task(IEnumerator coroutine, Action finish = null)
        {
            mFinish = finish;
            mInCircle = true;
            // Starts paused, so the driver idles until Start or UnPause; CreatTask with autoStart
            // false relies on this.
            mPaused = true;
            mStandbyers.Push(coroutine);
            TTaskRunner.Run(Circle());
        }

        public void Start()
        {
            mPaused = false;
        }

        public void Stop()
        {
            // Takes effect the next time the driver checks its loop, at most one frame later, and
            // the finish callback still runs.
            mInCircle = false;
        }

        public bool IsRunning()
        {
            return mInCircle == true && mPaused == false;
        }

        public bool IsPause()
        {
            return mInCircle == true && mPaused == true;
        }

        public bool IsStop()
        {
            return mInCircle == false;
        }

        public void Pause()
        {
            mPaused = true;
        }

        public void UnPause()
        {
            mPaused = false;
        }

        private IEnumerator Circle()
        {
            while (mInCircle == true)
            {
                // The global pause idles every task one frame at a time until it is cleared.
                if (TaskManager.Instance.Pause == true)//如果整个游戏处于暂停状态
                {
                    yield return null;
                    continue;
                }
                if (mPaused == true)
                {
                    yield return null;
                    continue;
                }
                if (mRunner == null)
                {
                    if (mStandbyers.Count > 0)
                    {
                        mRunner = mStandbyers.Pop();
                    }
                    else
                    {
                        mInCircle = false;
                        break;
                    }
                }
                // Example: A yields B, which is an IEnumerator, so A is pushed and B runs. When
                // B's MoveNext returns false, mRunner is cleared, A is popped and resumed in the
                // same frame. Only values that are not IEnumerators, such as null, are yielded to
                // Unity and cost a frame.
                if (mRunner != null && mRunner.MoveNext())
                {
                    IEnumerator subTask = mRunner.Current as IEnumerator;
                    if (subTask == null)
                    {
                        yield return mRunner.Current;
                    }
                    else
                    {
                        mStandbyers.Push(mRunner);
                        mRunner = subTask;
                    }
                }
                else
                {
                    mRunner = null;
                }
            }
            // Runs after normal completion and after Stop alike.
            if (mFinish != null)
            {
                mFinish();
            }
            TaskManager.Instance.RemoveTask(this);
        }
    }
}

public class TaskRunner
{
    /// <summary>
    /// Each Run stops the previous task first, so one TaskRunner drives at most one task at a time.
    /// </summary>
    private TaskManager.Task mTask;

    public void Run(IEnumerator coroutine, Action finish = null)
    {
        Stop();
        mTask = new TaskManager.Task(coroutine, finish);
        mTask.Start();
    }

    public void Stop()
    {
        if (mTask != null)
        {
            mTask.Stop();
            mTask = null;
        }
    }

    public bool IsRunning()
    {
        return mTask != null && mTask.IsRunning();
    }
}
