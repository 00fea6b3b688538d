/*
 * Finds the BaseView that owns a UI object by walking up its parents to ViewHolder components, and
 * tints buttons to show whether they are enabled.
 */
namespace RenbeRio
{
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;
    
    internal class ViewHelper : Singleton<ViewHelper>
    {
        public ViewHelper()
        {
        }
        
        /// <summary>
        /// Starts at obj's parent, so a ViewHolder on obj itself is ignored. Returns the nearest
        /// ancestor view and skips views with ListenUGUIOnClickEvent off unless includeUnListenView
        /// is set. The result is null when no view qualifies or obj is null.
        /// </summary>
        public BaseView GetFirstRootView(GameObject obj, bool includeUnListenView = false)
        {
            if (null == obj)
            {
                return null;
            }
            Transform transform = obj.transform.parent;
            BaseView baseView = null;
            while (transform != null)
            {
                if (transform.GetComponent<ViewHolder>() != null)
                {
                    BaseView view = transform.GetComponent<ViewHolder>().View;
                    if (view != null)
                    {
                        if (includeUnListenView)
                        {
                            baseView = view;
                            break;
                        }
                        if (view.ListenUGUIOnClickEvent)
                        {
                            baseView = view;
                            break;
                        }
                    }
                }
                transform = transform.parent;
            }
            if (baseView == null)
            {
                return null;
            }
            return baseView;
        }
        
        /// <summary>
        /// Stops at the first ancestor that has a Canvas, without checking that ancestor, and keeps
        /// overwriting result, so it returns the outermost qualifying view below that canvas. For
        /// example, for Canvas/PanelA/PanelB/Button with views on both panels, this gives PanelA
        /// while GetFirstRootView gives PanelB.
        /// </summary>
        public BaseView GetRootView(GameObject obj, bool includeUnListenView = false)
        {
            if (null == obj)
            {
                return null;
            }
            Transform transform = obj.transform.parent;
            BaseView result = null;
            while (transform != null)
            {
                if (transform.gameObject.GetComponent<Canvas>() != null)
                {
                    break;
                }
                if (transform.GetComponent<ViewHolder>() != null)
                {
                    BaseView view = transform.GetComponent<ViewHolder>().View;
                    if (view != null)
                    {
                        if (includeUnListenView)
                        {
                            result = view;
                        }
                        else if (view.ListenUGUIOnClickEvent)
                        {
                            result = view;
                        }
                    }
                }
                transform = transform.parent;
            }
            return result;
        }
        
        /// <summary>
        /// Disabling the Button component stops it from handling clicks. The disabled tint is
        /// 184/255, about 0.72 grey, and the enabled tint is white. Every Image under the button,
        /// including one on the button object itself, gets the same colour.
        /// </summary>
        public void EnableButton(Button button, bool enabled)
        {
            if (button != null)
            {
                button.enabled = enabled;
                float num = 184f / 255f;
                Color color;
                if (enabled)
                {
                    color = new Color(1f, 1f, 1f);
                }
                else
                {
                    color = new Color(num, num, num);
                }
                button.image.color = color;
                Image[] componentsInChildren = button.GetComponentsInChildren<Image>();
                foreach (Image image in componentsInChildren)
                {
                    image.color = color;
                }
            }
        }
    }
}
