/*
 * Forwards pointer clicks on this object to the BaseView that ViewHelper returns for it, picked by
 * ClickEventDispatchType. Start resolves the target once and keeps it in mViews.
 * SetClickEventDispatchType changes the type and resolves again, so re-parenting is not picked up
 * until then. At click time a stored view is called only if its ListenUGUIOnClickEvent flag is
 * set, and OnListen can silence the whole component.
 */
using SLua;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace RenbeRio.Helper.EventSystems
{
    /// <summary>
    /// 使用该组建  将点击事件进行分发
    /// </summary>
    public class UGUIClickTrigger : MonoBehaviour, IPointerClickHandler
    {
        /// <summary>
        /// 类型
        /// </summary>
        public enum UGUIClickEventDispatchType
        {
            PARENT_FIRST_VIEW,
            PARENT_ROOT_VIEW,
            PARENT_ALL_VIEWS
        }

        private BaseView mView;
        private List<BaseView> mViews = new List<BaseView>();
        public UGUIClickEventDispatchType ClickEventDispatchType;
        public bool OnListen = true;

        private void Start()
        {
            if (mViews == null)
            {
                mViews = new List<BaseView>();
            }
            // Clearing first means a second resolution replaces the previous target instead of
            // adding another.
            mViews.Clear();
            switch (ClickEventDispatchType)
            {
                case UGUIClickEventDispatchType.PARENT_FIRST_VIEW:
                    mView = Singleton<ViewHelper>.Instance.GetFirstRootView(this.gameObject, true);
                    // A null result leaves the list empty, so clicks reach no view.
                    if (mView != null)
                    {
                        mViews.Add(mView);
                    }
                    break;
                case UGUIClickEventDispatchType.PARENT_ROOT_VIEW:
                    mView = Singleton<ViewHelper>.Instance.GetRootView(this.gameObject, false);
                    if (mView != null)
                    {
                        mViews.Add(mView);
                    }
                    break;
                case UGUIClickEventDispatchType.PARENT_ALL_VIEWS:
                    break;
                default:
                    break;
            }
        }
        public void SetClickEventDispatchType(UGUIClickEventDispatchType type)
        {
            this.ClickEventDispatchType = type;
            // Start is a plain method here, so calling it directly re-runs the resolution at once.
            Start();
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (!OnListen)
            {
                return;
            }
            if (mViews != null)
            {
                for (int i = 0; i < mViews.Count; i++)
                {
                    // The flag is read on each click, so a view can stop receiving clicks without
                    // touching this component.
                    if (mViews[i].ListenUGUIOnClickEvent)
                    {
                        // The view is given this trigger's own gameObject together with the
                        // pointer data.
                        mViews[i].OnClick(this.gameObject, eventData);
                    }
                }
            }
        }

        private void OnDestory()
        {
            if (mViews != null)
            {
                mViews.Clear();
            }
            mViews = null;
            mView = null;
        }
    }
}
