/*
 * Base for controllers in a notify-and-task scheme. A static table maps each NotifyType to one
 * combined handler delegate shared by all controllers; Notify first announces the type under
 * NOTIFY_ALL_NO_PARAM, then calls the live handlers and stores back only those still live. On
 * construction each instance subscribes to heartbeat-missed and task-result messages through
 * Messenger, which reach the virtual OnNetError and OnTaskError only while Active is true. The
 * DoTask family are overridable entry points whose defaults log and return true.
 */
using System;
using System.Collections.Generic;


using RenbeRio.Helper;
using Eldeto.Common;
using UnityEngine;

namespace RenbeRio
{
    public class BaseController : IController
    {
        // 使用需要消息监听的 controller 时，请 active 设为 true
        bool _Active = true;

        /// <summary>
        /// Both start as no-op delegates in the constructor, so UpdateView can call
        /// UpdateViewHandler without a null check.
        /// </summary>
        protected CBUpdateViewHandler UpdateViewHandler;
        protected CBGetViewInfoHandler GetViewInfoHandler;

        protected BaseController()
        {
            #region regView
            UpdateViewHandler = new CBUpdateViewHandler((notifyType, obj) =>
            {
                return;
            });

            GetViewInfoHandler = (ref object obj) => { };
            #endregion
            // Listeners of the Callback<T> form: Messenger.Broadcast<T> skips them while this
            // controller's Active is false.
            Messenger.AddListener<SCMDisconnectOrHeartMissed>(NetMsgType.SCM_HEARTBEAT_MISSED, OnHeartBeatMissed);
            Messenger.AddListener<SCMTaskResult>(NetMsgType.SCM_TASK_RESULT, OnSCMTaskResult);

            BaseNetMsgHandler.Init();
            // A virtual call from the base constructor: a subclass override runs before the
            // subclass constructor body, so it must not rely on state that body sets.
            InitView();
        }

        public string TAG
        {
            get { return GetTag(); }
        }

        // 使用需要消息监听的 controller 时，请 active 设为 true
        public bool Active
        {
            set
            {
                CommModule.LogTime("=== {0}.Active = {1}, {2}", this, value, new System.Diagnostics.StackTrace()); // add stacktrace to find where call set
                _Active = value;
            }
            get { return _Active; }
        }

        //
        // <summary>
        //  通过设置 active 以控制程序状态
        // </summary>
        // <param name="listen">是否 监听</param>
        // <param name="includeNetMsgHandler">是否作用于 NetMsgHandler</param>
        //
        public void ListenMessage(bool listen, bool includeNetMsgHandler = false)
        {
            DebugLog.Log("ListenMessage: listen = " + listen + " , includeNetMsgHandler = " + includeNetMsgHandler);
            /* help to distinguish the message which should be handled by current controller */
            Active = listen;

            // Without includeNetMsgHandler only this controller's Active changes; with it the
            // static NetMsgDispatcher.Active flips too, which is shared by every controller.
            if (!includeNetMsgHandler) return;

            if (listen)
            {
                StartMessenger();
            }
            else
            {
                StopMessenger();
            }
        }

        public virtual void Init() { }

        #region RegFunc
        /// <summary>
        /// Static, so handlers registered through any controller fire on Notify from any
        /// controller. Each key holds one multicast delegate whose concrete type is fixed by the
        /// first handler added.
        /// </summary>
        static Dictionary<NotifyType, Delegate> mDictNotify = new Dictionary<NotifyType, Delegate>();

        public static void AddNotifyHandler<T>(NotifyType notifyType, NotifyHandler<T> handler)
        {
            if (mDictNotify.ContainsKey(notifyType))
            {
                // The cast throws InvalidCastException if the key already holds handlers of
                // another payload type, e.g. a NotifyHandler<int> added where a
                // NotifyHandler<string> is stored.
                mDictNotify[notifyType] = (NotifyHandler<T>)mDictNotify[notifyType] + handler;
                return;
            }
            mDictNotify.Add(notifyType, handler);
        }

        public static void DelNotifyHandler<T>(NotifyType notifyType, NotifyHandler<T> handler)
        {
            if (mDictNotify.ContainsKey(notifyType))
            {
                // Subtraction can leave null under the key; Notify treats a null entry as nothing
                // to call.
                mDictNotify[notifyType] = (NotifyHandler<T>)mDictNotify[notifyType] - handler;
            }
        }

        public static void DelNotifyHandler(NotifyType notifyType, NotifyHandler handler)
        {
            if (mDictNotify.ContainsKey(notifyType))
            {
                mDictNotify[notifyType] = (NotifyHandler)mDictNotify[notifyType] - handler;
            }
        }

        public static void DelNotifyHandler(NotifyType notifyType, Delegate handler)
        {
            if (mDictNotify.ContainsKey(notifyType) && mDictNotify[notifyType] != null)
            {
                Delegate[] dels = mDictNotify[notifyType].GetInvocationList();
                foreach (var del in dels)
                {
                    // Before removing the handler, prunes every entry whose target is null or
                    // prints as "null"; a handler bound to a static method also has a null Target
                    // and is dropped here.
                    if (del.Target == null || del.Target.ToString() == "null")
                    {
                        CommModule.LogTime("  >>2=  xxx {0}", del);
                        mDictNotify[notifyType] = Delegate.Remove(mDictNotify[notifyType], del);
                    }
                }
                // RemoveAll drops every copy of the handler, unlike the - operator in the typed
                // overloads, which removes only the last occurrence.
                mDictNotify[notifyType] = Delegate.RemoveAll(mDictNotify[notifyType], handler);
            }
        }

        public void RegView(IView view)
        {
            // Combines the view's method into GetViewInfoHandler; UnRegView subtracts it, which
            // does nothing if it was never added.
            GetViewInfoHandler += view.GetViewInfo;
        }

        public void UnRegView(IView view)
        {
            GetViewInfoHandler -= view.GetViewInfo;
        }

        public void RegModel(IModel model)
        {
        }
        #endregion RegFunc

        public virtual void Notify(NotifyType notifyType)
        {
            // The type itself is the payload, so handlers for a parameterless notify must be
            // NotifyHandler<NotifyType>.
            Notify(notifyType, notifyType);
        }

        public virtual void Notify<T>(NotifyType notifyType, T obj)
        {
            if (notifyType != NotifyType.NOTIFY_ALL_NO_PARAM)
            {
                // Every notify is first echoed to NOTIFY_ALL_NO_PARAM with the type as payload;
                // the inner call has notifyType equal to NOTIFY_ALL_NO_PARAM, so it does not
                // recurse further.
                Notify(NotifyType.NOTIFY_ALL_NO_PARAM, notifyType);
            }

            if (mDictNotify.ContainsKey(notifyType))
            {
                // Throws InvalidCastException when T differs from the handler type stored under
                // this key.
                NotifyHandler<T> del = (NotifyHandler<T>)mDictNotify[notifyType];
                NotifyHandler<T> cleanDel = null;
                if (del == null)
                    return;
                // Skips entries whose target is null or prints as "null", the same test
                // DelNotifyHandler(Delegate) uses.
                foreach (Delegate curD in del.GetInvocationList())
                {
                    if (curD.Target != null && curD.Target.ToString() != "null")
                    {
                        cleanDel += (NotifyHandler<T>)curD;
                    }
                }
                if (cleanDel != null)
                {
                    cleanDel(obj);
                    cleanDel = null;
                    // Re-read after the call because handlers may add or remove handlers while
                    // running; the table is rebuilt from that newer list, again without dead
                    // entries. Example: three handlers, one with a null target: two run and two
                    // are stored back.
                    NotifyHandler<T> delNew = (NotifyHandler<T>)mDictNotify[notifyType];
                    if (delNew != null)
                    {
                        foreach (Delegate curD in delNew.GetInvocationList())
                        {
                            if (curD.Target != null && curD.Target.ToString() != "null")
                            {
                                cleanDel += (NotifyHandler<T>)curD;
                            }
                        }
                    }
                }
                // If nothing live remained the key is removed, so the next Notify for it finds no
                // entry.
                if (cleanDel != null)
                    mDictNotify[notifyType] = cleanDel;
                else
                    mDictNotify.Remove(notifyType);
            }
        }

        //--------------------------DoTaskStart----------------------
        static public void DoTaskStatic(TaskType taskType, object obj = null)
        {
            HelperLog.E("BaseController", string.Format("XXX default BaseController.DoTask({0})", obj), null);
        }

        public virtual bool DoTask(TaskType taskType, object obj = null)
        {
            HelperLog.E(TAG, string.Format("XXX default BaseController.DoTask() for {0}", this), null);
            return true;
        }

        public virtual bool DoTask(TaskType taskType, params object[] args)
        {
            return true;
        }

        public virtual bool DoTaskEx<T>(TaskType taskType, T objIn)
        {
            HelperLog.E(TAG, string.Format("XXX default BaseController.DoTask<T>() for {0}", this), null);
            return true;
        }

        public virtual bool DoTaskEx<T>(TaskType taskType, ref T objInOut)
        {
            HelperLog.E(TAG, string.Format("XXX default BaseController.DoTask<T>(ref) for {0}", this), null);
            return true;
        }

        public virtual bool DoTaskEx<TI, TO>(TaskType taskType, TI objIn, ref TO objInOut)
        {
            HelperLog.E(TAG, string.Format("XXX default BaseController.DoTask<TI, TO>() for {0}", this), null);
            return true;
        }

        //--------------------------DoTaskEnd------------------------

        public virtual void InitView()
        { }

        public void AddListener<T>(NetMsgType eventType, Callback<T> handler)
        {
            BaseNetMsgHandler.AddListener<T>(eventType, handler);
        }

        public void RemoveListener<T>(NetMsgType eventType, Callback<T> handler)
        {
            BaseNetMsgHandler.RemoveListener<T>(eventType, handler);
        }

        protected virtual void UpdateView(NotifyType notifyType, object obj)
        {
            UpdateViewHandler(notifyType, obj);
        }

        protected virtual void GetViewInfo(ref object obj)
        {
        }

        public virtual void OnTaskError()
        {
        }
        public virtual void OnNetError()
        {
            DebugLog.LogErr("==== Network Error! == {0}", this);
        }

        protected virtual string GetTag()
        {
            return GetType().Name;
        }

        #region MessengerFunc

        public void StartMessenger()
        {
            // Static flag on NetMsgDispatcher, so starting or stopping affects every controller at
            // once.
            NetMsgDispatcher.Active = true;
        }

        public void StopMessenger()
        {
            NetMsgDispatcher.Active = false;
        }

        private void OnHeartBeatMissed(SCMDisconnectOrHeartMissed msg)
        {
            if (msg.IsError)
            {
                OnNetError();
            }
        }

        private void OnSCMTaskResult(SCMTaskResult msg)
        {
            if (!msg.Success)
            {
                OnTaskError(); // 任务超时回调
            }
        }

        private void SafeAddItem<T>(List<T> list, T item)
        {
            if (item != null)
                list.Add(item);
        }
        #endregion MessengerFunc
    }
}
