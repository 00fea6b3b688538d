/*
 * Pulls network messages from NetMsgQueue on the Unity main thread and passes each one to every
 * registered UiMsgHandler delegate. Handlers live in two static multicast delegates, a static
 * chain and a UI chain. Every registration change calls UpdateHandlers, which rebuilds the flat
 * mHandlers list with the static handlers first. Update drains the queue each frame, at most ten
 * handled messages per frame, while the dispatcher is not stopped and is Active. Awake leaves the
 * dispatcher stopped, so OnStart must be called before any message is dispatched, and Stop shuts
 * down the queue and the GameObject.
 */
using System.Collections;
using Eldeto.Common;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;


namespace RenbeRio
{
    public sealed class NetMsgDispatcher : MonoBehaviour
    {
        /// <summary>
        /// Cap on messages counted as handled in one frame; the counter below is reset whenever the
        /// cap is hit and at the end of every Update.
        /// </summary>
        const int hanldedMsgCountPerFrame = 10;
        int mHanldedMsgCountPerFrame = 0;
        public bool DontDestroyMe = true;
        private static string TAG = "NetMsgDispatcher";

        /// <summary>
        /// Volatile stop flag: true from Awake until OnStart, and set to true again by OnDestroy
        /// and Stop.
        /// </summary>
        private volatile bool m_stop;


        /// <summary>
        /// 是否开启消息处理
        /// 断线重连之前要关掉他
        /// </summary>
        private static bool _Active = true;
        public static bool Active
        {
            get { return _Active; }
            set
            {
                // While false, Update breaks out before taking anything from the queue, so
                // messages keep piling up until dispatch is switched back on.
                _Active = value;
                DebugLog.Log("{0},Active = {1}", TAG, value);
            }
        }
        public static Eldeto.Common.UiMsgHandler AddStaticUiMsgHandler(Eldeto.Common.UiMsgHandler hdl)
        {
            DebugLog.LogErr("--->> {0}", hdl);
            // Removing before adding keeps one copy per handler: registering the same handler
            // twice leaves one entry, moved to the end of the call order.
            mStaticUiMsgHandler -= hdl;
            mStaticUiMsgHandler += hdl;
            UpdateHandlers();
            return mStaticUiMsgHandler;
        }

        /// <summary>
        /// 这个方法只能注册一个handler，而且应当只为HallLogic所使用
        /// </summary>
        /// <param name="hdl"></param>
        /// <returns></returns>
        public static Eldeto.Common.UiMsgHandler RegStaticUiMsgHandler(Eldeto.Common.UiMsgHandler hdl)
        {
            // Replaces the whole static chain, so handlers added earlier through
            // AddStaticUiMsgHandler are dropped.
            mStaticUiMsgHandler = hdl;
            UpdateHandlers();
            return mStaticUiMsgHandler;
        }

        public static Eldeto.Common.UiMsgHandler DelStaticUiMsgHandler(Eldeto.Common.UiMsgHandler hdl)
        {
            mStaticUiMsgHandler -= hdl;
            UpdateHandlers();
            return mStaticUiMsgHandler;
        }

        public static void ClearStaticUiMsgHandlers()
        {
            // Resets to a no-op lambda rather than null, so GetInvocationList stays callable; that
            // lambda is still invoked once per message.
            mStaticUiMsgHandler = (Eldeto.Common.MsgItem _1) => { return true; };
            UpdateHandlers();
        }

        public static void print(object message)
        {
        }



        public static NetMsgDispatcher Singleton;
        void Awake()
        {
            // DestroyImmediate runs the old instance's OnDestroy at once, which nulls Singleton,
            // so the assignment below must come after this line.
            if (Singleton != null) UnityEngine.Object.DestroyImmediate(Singleton.gameObject);
            if (DontDestroyMe) UnityEngine.Object.DontDestroyOnLoad(gameObject);
            Singleton = this;
            // Starts stopped; Update returns immediately until OnStart clears this flag.
            m_stop = true;
            DebugLog.Log("netmsgdispatcher Awake");
            // UpdateHandlers locks on Singleton, so it can only run after Singleton has been
            // assigned above.
            UpdateHandlers();


        }

        string getDelegatesString()
        {
            return m_uiMsgHandler.GetInvocationList().Length.ToString();
        }

        public void OnStart()
        {
            NetMsgHelper.Init();
            Active = true;
            // Only the first OnStart after a stop flips the flag and rebuilds handlers; later
            // calls just re-init NetMsgHelper and set Active.
            if (m_stop) {
                m_stop = false;
                UpdateHandlers();
            }
        }


        /// <summary>
        /// Both chains start as no-op lambdas, so GetInvocationList always has a delegate to call
        /// on.
        /// </summary>
        private static UiMsgHandler m_uiMsgHandler = (Eldeto.Common.MsgItem _1) => { return true; };
        private static ArrayList mHandlers = new ArrayList();
        private static Eldeto.Common.UiMsgHandler mStaticUiMsgHandler = (Eldeto.Common.MsgItem item) => { return true; };
        public void UnRegUiMsgHandler(UiMsgHandler uiMsgHandler)
        {
            if (uiMsgHandler == null)
                return;

            m_uiMsgHandler -= uiMsgHandler;

            UpdateHandlers();
        }

        public static bool RegUiMsgHandler(UiMsgHandler uiMsgHandler)
        {
            if (uiMsgHandler == null)
            {
                DebugLog.UnityLogErr("!!! Error: uiMsgHandler can NOT be null !!!");
                return false;
            }

            m_uiMsgHandler -= uiMsgHandler;
            m_uiMsgHandler += uiMsgHandler;

            UpdateHandlers();
            return true;
        }
        public static bool RegUIMsgHandler(UiMsgHandler uiMsgHandler)
        {
            if (uiMsgHandler == null)
            {
                DebugLog.UnityLogErr("!!! Error: uiMsgHandler can NOT be null !!!");
                return false;
            }

            m_uiMsgHandler -= uiMsgHandler;
            m_uiMsgHandler += uiMsgHandler;

            UpdateHandlers();
            return true;
        }

        private static void UpdateHandlers()
        {
            // Locks the same object that HandleMsg locks on (this, when this is Singleton), so
            // rebuilding the list and dispatching a message exclude each other.
            lock (Singleton)
            {
                mHandlers.Clear ();
                if (mStaticUiMsgHandler != null)
                    mHandlers.AddRange (mStaticUiMsgHandler.GetInvocationList ());
                foreach (UiMsgHandler item in m_uiMsgHandler.GetInvocationList())
                {
                    // PS: 能分发消息的对象至少应该是 MonoBehaviour，这里有这种情况说明对象已经被销毁但是注册的事件函数没有注销
                    // 当时添加这些代码是由于对象销毁时果没有注销注册的事件函数会立即崩溃等情况
                    // 添加健壮性处理，屏蔽不合格的对象（该对象不再工作）
                    // 由于已经有对象注销机制所以，这些情况只会出现在m_uiMsgHandler而不能出现在mStaticUiMsgHandler
                    // mStaticUiMsgHandler 内的东西在战斗流程完结后依然对网络消息进行响应（消耗资源）
                    if (item.Target != null && item.Target.ToString() == "null")
                    {
                        // Removing during the loop is allowed because GetInvocationList returned
                        // its own array; the handler is dropped from the chain and is never added
                        // to mHandlers.
                        m_uiMsgHandler -= item;
                    }
                    else
                    {
                        mHandlers.Add(item);
                    }
                }
            }
        }


        /// <summary>
        /// Coroutine form of the Update loop: when inactive it waits 0.2s and checks again instead
        /// of leaving, and it yields after every ten handled messages and once per outer pass.
        /// </summary>
        IEnumerator GetMsg()
        {
            while (!m_stop)
            {
                // 这里只能用"while"，不是应该用"if"
                while (NetMsgQueue.Count > 0)
                {
                    if (!Active)
                    {
                        yield return new WaitForSeconds(0.2f);
                        Interlocked.Exchange(ref mHanldedMsgCountPerFrame, 0);
                    }
                    else
                    {
                        bool handleSuccess = HandleMsg();
                        if (!handleSuccess)
                        {
                            continue;
                        }
                        
                        Interlocked.Increment(ref mHanldedMsgCountPerFrame);
			
                        // 控制每帧处理消息的数量
                        if (mHanldedMsgCountPerFrame >= hanldedMsgCountPerFrame)
                        {
                            Interlocked.Exchange(ref mHanldedMsgCountPerFrame, 0);
                            
                            yield return null;
                        }
                    }
                }

                Interlocked.Exchange(ref mHanldedMsgCountPerFrame, 0);

                yield return null;
            }
        }
        // update是每帧执行的
        void Update() {
            if (m_stop) return;

            // 这里只能用"while"，不是应该用"if"
            while (NetMsgQueue.Count > 0)
            {
                if (!Active)
                {
                    break;
                }
                // A false result (null item or held-back message) is not counted toward the cap;
                // the while condition re-reads Count before trying again.
                bool handleSuccess = HandleMsg();
                if (!handleSuccess)
                {
                    continue;
                }
				Interlocked.Increment (ref mHanldedMsgCountPerFrame);


                // 控制每帧处理消息的数量
                if (mHanldedMsgCountPerFrame >= hanldedMsgCountPerFrame)
                {
                    // Example: with 25 messages queued and all handled, frame one handles 10,
                    // frame two handles 10, and frame three handles the last 5.
                    Interlocked.Exchange(ref mHanldedMsgCountPerFrame, 0);
                    break;
                }
            }
            // Reset here as well, so the next frame starts from zero even when the loop ended
            // because the queue emptied or Active was false.
            Interlocked.Exchange (ref mHanldedMsgCountPerFrame, 0);
        }

        private bool HandleMsg()
        {
            lock (this)
            {
                MsgItem item = NetMsgQueue.Next;
                if (item == null)
                {
                    return false;
                }

                // 当收到 "断线" 或 "心跳丢失"时有两种处理方式
                // 1: 出现断线重连画面，自动重连
                // 2: 出现一个小的画面，让玩家决定是否要重连或放弃重连
               
                // 无论使用这两个种方式， 如果用户位于游戏界面中，都要暂停处理收到来的消息
                

                    if (HallLogic.HeartBeatMissedReason == EM_HeartBeatMissedReason.BeatMissed_Once ||
                        HallLogic.HeartBeatMissedReason == EM_HeartBeatMissedReason.SocketDisconnect_Normal)
                    {
                        // While a heartbeat was missed once or the socket disconnected normally,
                        // inside a game scene and not already handling that event, every message
                        // except SCMDisconnectOrHeartMissed is reported unhandled and reaches no
                        // handler.
                        if (HelperScene.CurrentIsGameScene())
                        {
                            if (!(Modules.GameModel.Singleton.IsHandlingHeartMissedMsg) && !(item.msg is SCMDisconnectOrHeartMissed))
                            {
                                DebugLog.LogErr("xxx >>> not  SCMDisconnectOrHeartMissed, continue,count = {0}", NetMsgQueue.Count);
                                return false;
                            }
                        }
                    }
                

                // Copies the list first, so a handler that registers or unregisters (which clears
                // and refills mHandlers) cannot disturb this loop.
                object[] handlers = mHandlers.ToArray();
                for (int i = 0; i < handlers.Length; i++)
                {
                    // A throwing handler is logged and the remaining handlers still run; HandleMsg
                    // returns true whatever the handlers do.
                    try
                    {
                        ((UiMsgHandler)handlers[i])(item);
                    }
                    catch (System.Exception ex)
                    {
                        DebugLog.LogException("MsgDispException: { 0}", ex, item);
                        CommModule.LogTime("{0}", ex);//msg 一点日志都看不到了  临时处理
                        
                    }
                    
                  
                }
            }

                return true;
        }

        void OnDestroy()
        {
            // Stops the loops and clears the static Singleton so a later instance can claim it.
            m_stop = true;
            Singleton = null;
            UnityEngine.Resources.UnloadUnusedAssets();
        }
        

        public void ClearTask()
        {
            NetMsgHelper.ClearMsgTask();
        }

        /// <summary>
        /// Order: stop the loops, clear pending tasks, end coroutines, stop the queue, then destroy
        /// this GameObject. OnApplicationQuit runs the same sequence.
        /// </summary>
        public void Stop()
        {

            CommModule.LogTime("NetMsgDispatcher Stop --L-- "+HelperScene.GetCurrentSceneName());
            m_stop = true;
            ClearTask();

            StopAllCoroutines();

            NetMsgQueue.Singleton.Stop();
            UnityEngine.Object.DestroyObject(gameObject);
        }

        void OnApplicationQuit()
        {
            Stop();
        }

        public static void ClearMsgQueue()
        {
            // Queue operations here lock on the NetMsgQueue singleton object, a different lock
            // from the one HandleMsg takes.
            lock (NetMsgQueue.Singleton)
            {
                NetMsgQueue.Clear();
            }
        }

        public static void ClearPartMsg()
        {
            lock (NetMsgQueue.Singleton)
            {
                NetMsgQueue.ClearPartMsgs();
            }
        }

        /// <summary>
        /// 获取消息队列长度
        /// </summary>
        /// <returns></returns>
        public static int GetMsgQueueCount()
        {
            lock (NetMsgQueue.Singleton)
            {
                return NetMsgQueue.Count;
            }
        }

    }

}
