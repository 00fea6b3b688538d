/*
 * Keeps one argument array per registered GameObject and, when a click is reported, runs that
 * object's "OnClicked" callbacks with those arguments. AddOnClickEvent stores the arguments and
 * passes the action to AddEventCallback. For UI objects, those with a RectTransform, it also makes
 * sure an enabled UGUIOnClick is attached to report clicks. UGUIOnClick later calls OnClicked with
 * the pressed object, which looks up the arguments and runs the callbacks; objects never
 * registered are ignored. RemoveOnClickEvent switches the reporter off and drops the entry.
 */
using SLua;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RenbeRio.Helper.EventSystems
{
    /// <summary>
    /// 统一UI的点击事件
    /// </summary>
    public class HelperClick : Singleton<HelperClick>
    {
        /// <summary>
        /// 点击对象与回调参数
        /// </summary>
        private Dictionary<GameObject, object[]> mActionVarsDic = new Dictionary<GameObject, object[]>();
        /// <summary>
        /// 允许UI控件
        /// </summary>
        public bool NGUICanClick = true;
        /// <summary>
        /// Scratch list reused by RemoveOnClickEvent, so dictionary keys are removed after the
        /// enumeration rather than during it.
        /// </summary>
        private List<GameObject> mRemoveDic = new List<GameObject>();
        /// <summary>
        /// Only the argument map is cleared; callbacks already attached to objects stay on them.
        /// </summary>
        protected override void OnDispose()
        {
            mActionVarsDic.Clear();
        }

        /// <summary>
        /// 添加游戏对象的点击事件--该方式兼容NGUI和UGUI事件分发
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="action"></param>
        public void AddOnClickEvent(GameObject obj, Action<object[]> action, params object[] vars)
        {
            // A null object is ignored without error.
            if (obj == null)
            {
                return;
            }
            //判断是否是UGUI的控件
            if (obj.transform is RectTransform)
            {
                UGUIOnClick d = obj.GetOrAdd<UGUIOnClick>();
                d.OnLinsten = true;
            }
            //先移除记录 在add一次
            object[] varsOld = null;
            // Registering the same object again replaces its old callbacks and arguments instead
            // of stacking a second handler.
            if (mActionVarsDic.TryGetValue(obj, out varsOld))
            {
                obj.RemoveEventCallbackAll("OnClicked");
                mActionVarsDic.Remove(obj);
            }
            // The old entry was removed above, so Add never meets a duplicate key.
            mActionVarsDic.Add(obj, vars);
            obj.AddEventCallback("OnClicked", action);
        }
        /// <summary>
        /// 移除游戏对象的点击
        /// </summary>
        /// <param name="obj"></param>
        public bool RemoveOnClickEvent(GameObject obj)
        {
            // obj is read here with no null check, so callers must pass a live object.
            if (obj.transform is RectTransform)
            {
                UGUIOnClick d = obj.GetComponent<UGUIOnClick>();
                if (d)
                {
                    // The reporter stays attached but stops forwarding until AddOnClickEvent turns
                    // it back on.
                    d.OnLinsten = false;
                }
            }

            mRemoveDic.Clear();
            foreach (var item in mActionVarsDic)
            {
                // Unity's overloaded == makes a destroyed GameObject equal null while the
                // dictionary still holds its reference, so this purges entries for destroyed
                // objects.
                if (item.Key == null)
                {
                    mRemoveDic.Add(item.Key);
                }
            }
            for (int i = 0; i < mRemoveDic.Count; i++)
            {
                mActionVarsDic.Remove(mRemoveDic[i]);
            }
            object[] varsOld = null;
            if (mActionVarsDic.TryGetValue(obj, out varsOld))
            {
                obj.RemoveEventCallbackAll("OnClicked");
                mActionVarsDic.Remove(obj);
                // Returns true only when obj had been registered; otherwise nothing changes and
                // false is returned.
                return true;
            }
            return false;
        }
        /// <summary>
        /// 游戏对象点击
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool OnClicked(GameObject obj)
        {
            object[] varsOld = null;
            // Unregistered objects return false, so a click reported for them is dropped.
            if (mActionVarsDic != null && mActionVarsDic.TryGetValue(obj, out varsOld))
            {
                //点击后处理
                obj.RunEventCallback("OnClicked", varsOld);
                return true;
            }
            return false;
        }
    }
}
