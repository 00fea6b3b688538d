/*
 * Base view that subscribes to network-error and task-error notifications when constructed and
 * routes them to virtual handlers that do nothing unless overridden.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace RenbeRio.Modules
{
    public class ModuleView : BaseView
    {
        public ModuleView(string name) : base(name)
        {
            AddNotifyHandler(NotifyType.NETWORK_ERROR, OnNetworkError);
            AddNotifyHandler(NotifyType.TASK_ERROR, OnTaskError);
        }

        protected virtual void OnNetworkError( NotifyType nt)
        {
        }

        protected virtual void OnTaskError( NotifyType nt)
        {
        }
    }
}
