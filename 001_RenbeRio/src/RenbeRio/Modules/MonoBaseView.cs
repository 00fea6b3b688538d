/*
 * Gives MonoBehaviour components the same notification and controller plumbing as BaseView,
 * without managing any prefab. Handlers are registered with BaseController, and the first one for
 * each NotifyType is also recorded in mNotifyTable. Unity's OnDestroy message unregisters the
 * recorded handlers when the component is destroyed. The constructor subscribes OnViewInit to
 * INIT_VIEW, and task and messenger calls are forwarded to the assigned IController.
 */
namespace RenbeRio.Modules
{
    using RenbeRio;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    
    public class MonoBaseView : MonoBehaviour, IView
    {
        private IController mController;
        /// <summary>
        /// Only the first handler per type is recorded, so OnDestroy leaves any later handler for
        /// the same type registered with BaseController.
        /// </summary>
        protected Dictionary<NotifyType, Delegate> mNotifyTable = new Dictionary<NotifyType, System.Delegate>();
        
        public MonoBaseView()
        {
            this.AddNotifyHandler(NotifyType.INIT_VIEW, new NotifyHandler<NotifyType>(this.OnViewInit));
        }
        
        public string TAG
        {
            get
            {
                return this.GetTAG();
            }
        }
        
        public virtual void UpdateView(NotifyType notifyType, object obj)
        {
            DebugLog.Log("*DEFAULT* MonoBaseView.UpdateView for {0}", new object[]
            {
                this
            });
        }
        
        public virtual void GetViewInfo(ref object obj)
        {
            DebugLog.LogErr("XXX default MonoBaseView.GetViewInfo for {0}", new object[]
            {
                this
            });
        }
        
        public virtual void OnViewInit(NotifyType nt)
        {
        }
        
        /// <summary>
        /// Logs, then removes the handlers in mNotifyTable from BaseController.
        /// </summary>
        private void OnDestroy()
        {
            Eldeto.Common.CommModule.LogTime("xxxx {0}.OnDestroy xxxx", new object[]
            {
                this
            });
            foreach (KeyValuePair<NotifyType, Delegate> entry in this.mNotifyTable)
            {
                BaseController.DelNotifyHandler(entry.Key, entry.Value);
            }
            this.mNotifyTable.Clear();
        }
        
        public void AddNotifyHandler(NotifyType notifyType, NotifyHandler<NotifyType> handler)
        {
            this.AddNotifyHandler<NotifyType>(notifyType, handler);
        }
        
        public void AddNotifyHandler<T>(NotifyType notifyType, NotifyHandler<T> handler)
        {
            if (!this.mNotifyTable.ContainsKey(notifyType))
            {
                this.mNotifyTable.Add(notifyType, handler);
            }
            BaseController.AddNotifyHandler<T>(notifyType, handler);
        }
        
        /// <summary>
        /// Logs first, then removes the type's table entry whatever handler is passed, and the
        /// handler from BaseController.
        /// </summary>
        public void DelNotifyHandler(NotifyType notifyType, Delegate handler)
        {
            Eldeto.Common.CommModule.LogTime("MonoBaseView DelNotifyHandler() {0}, {1}, {2}", new object[]
            {
                this, 
                notifyType, 
                handler
            });
            if (this.mNotifyTable.ContainsKey(notifyType))
            {
                this.mNotifyTable.Remove(notifyType);
            }
            BaseController.DelNotifyHandler(notifyType, handler);
        }
        
        protected virtual string GetTAG()
        {
            // Defaults to the runtime type name.
            return base.GetType().Name;
        }
        
        public static void DoTaskStatic(TaskType taskType, object obj = null)
        {
            BaseController.DoTaskStatic(taskType, obj);
        }
        
        /// <summary>
        /// Assigning null throws because RegView is called on the value; DoTask and the messenger
        /// calls need a controller set first.
        /// </summary>
        protected IController Controller
        {
            get
            {
                return this.mController;
            }
            set
            {
                this.mController = value;
                this.mController.RegView(this);
            }
        }
        
        protected virtual void OnNotifyAll(NotifyType notifyType)
        {
        }
        
        /// <summary>
        /// Unlike in BaseView, the controller's bool result is discarded.
        /// </summary>
        protected virtual void DoTask(TaskType taskType, object obj = null)
        {
            this.Controller.DoTask(taskType, obj);
        }
        
        protected virtual void DoTask(TaskType taskType, params object[] args)
        {
            this.Controller.DoTask(taskType, args);
        }
        
        protected virtual void StartMessenger()
        {
            this.Controller.StartMessenger();
        }
        
        protected virtual void StopMessenger()
        {
            this.Controller.StopMessenger();
        }
    }
}
