/*
 * Keeps a static registry of key handlers, grouped by KeyCode and then by registration id. One
 * listener GameObject, created by Regist on first use, serves the registry. The listener polls
 * only the Escape release each frame and passes it to Handle. Handle prunes entries whose owner
 * GameObject is destroyed, then calls only the handler registered most recently for that key.
 * Escape presses and the chosen owner's name are also reported through CommonManager.
 */
using System;
using System.Linq;
using UnityEngine;

namespace RenbeRio.Helper
{
    public class HelperKeyEvent : MonoBehaviour
    {
        /// <summary>
        /// Once the shared listener is destroyed, Unity's overloaded == makes it compare equal to
        /// null, so the next Regist creates a new one.
        /// </summary>
        static GameObject KeyListenObj = null;
        
        /// <summary>
        /// Static, so registrations outlive scenes until they are removed or pruned in Handle.
        /// </summary>
        static System.Collections.Generic.Dictionary<KeyCode, System.Collections.Generic.Dictionary<string, ObjectKeyEvent>> mKeyHandleDic =
            new System.Collections.Generic.Dictionary<KeyCode, System.Collections.Generic.Dictionary<string, ObjectKeyEvent>>();

        /// <summary>
        /// Grows on every Regist, so a higher Index means a later registration.
        /// </summary>
        private static int index = 0;

        /// <summary>
        /// Only Escape is polled; handlers for other keys run only when Handle is called with that
        /// key.
        /// </summary>
        void Update()
        {
            if (Input.GetKeyUp(KeyCode.Escape))
                Handle(KeyCode.Escape);
        }

        private static void CreateListen()
        {
            if (KeyListenObj != null)
                return;
            KeyListenObj = new GameObject("KeyEventListen");
            KeyListenObj.AddComponent<HelperKeyEvent>();
        }

        /// <summary>
        /// 注册事件
        /// </summary>
        /// <param name="obj">挂载对象</param>
        /// <param name="id">注册ID</param>
        /// <param name="key">处理按键</param>
        /// <param name="callFun">回调函数</param>
        public static void Regist(GameObject obj, string id, KeyCode key, KeyHandle callFun)
        {
            CreateListen();
            index++;
            ObjectKeyEvent objecKeyEvent = new ObjectKeyEvent(obj, key, callFun, index, id);
            if (!mKeyHandleDic.ContainsKey(key))
            {
                System.Collections.Generic.Dictionary<string, ObjectKeyEvent> singObject = new System.Collections.Generic.Dictionary<string, ObjectKeyEvent>();
                singObject.Add(objecKeyEvent.ID, objecKeyEvent);
                mKeyHandleDic.Add(key, singObject);
            }
            else
            {
                // Registering an id again replaces its entry with a fresh Index, which moves it to
                // the top of the order.
                if (mKeyHandleDic[key].ContainsKey(objecKeyEvent.ID))
                {
                    mKeyHandleDic[key].Remove(objecKeyEvent.ID);
                    mKeyHandleDic[key].Add(objecKeyEvent.ID, objecKeyEvent);
                }
                else
                {
                    mKeyHandleDic[key].Add(objecKeyEvent.ID, objecKeyEvent);
                }
            }
        }

        /// <summary>
        /// 移除事件
        /// </summary>
        /// <param name="id"></param>
        /// <param name="key"></param>
        public static void Remove(string id, KeyCode key)
        {
            // Unknown keys or ids are ignored.
            if (!mKeyHandleDic.ContainsKey(key))
            {
                return;
            }
            if (mKeyHandleDic[key].ContainsKey(id))
            {
                mKeyHandleDic[key].Remove(id);
            }
        }

        /// <summary>
        /// 按键处理
        /// </summary>
        /// <param name="code"></param>
        public static void Handle(KeyCode code)
        {
			if(code == KeyCode.Escape){
				CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.PHYSICAL_BUTTON,BuryingID.EM_ViewId.NONE,BuryingID.EM_ButtonId.PHYSICAL_BUTTON_click_escape,string.Empty);
			}
            if (!mKeyHandleDic.ContainsKey(code))
            {
                return;
            }
            // Dead entries are gathered first because removing from a Dictionary while enumerating
            // its Values throws InvalidOperationException.
            System.Collections.Generic.List<ObjectKeyEvent> removeList = new System.Collections.Generic.List<ObjectKeyEvent>();
            foreach (var item in mKeyHandleDic[code].Values)
            {
                // Unity's == reports a destroyed GameObject as null, so entries whose owners were
                // destroyed are pruned here.
                if (item.obj == null)
                {
                    removeList.Add(item);
                }
            }
            foreach (var re in removeList)
            {
                mKeyHandleDic[code].Remove(re.ID);
            }
            // The query is deferred and sorted again on each FirstOrDefault call below; descending
            // Index puts the latest registration first.
            var res = from item in mKeyHandleDic[code]
                          orderby item.Value.Index descending
                          select item;
            // With no entries, FirstOrDefault yields a default pair whose Value is null, so
            // nothing runs. With id A at Index 3 and B at Index 5, only B's handle is called.
            if (res.FirstOrDefault().Value != null)
            {
                CommonManager.EventBuryingPoint<string>(BuryingID.EM_ModuleId.PHYSICAL_BUTTON,BuryingID.EM_ViewId.NONE,BuryingID.EM_EventId.PHYSICAL_BUTTON_handle,BuryingID.EM_ViewId.NONE,"扩展参数：界面预制件名字",res.FirstOrDefault().Value.obj.name);
                res.FirstOrDefault().Value.handle();
            }
        }

        public delegate void KeyHandle();

        /// <summary>
        /// One registration: the owner object, key, callback, id and the Index used for ordering.
        /// </summary>
        public class ObjectKeyEvent
        {
            public int Index;
            public GameObject obj;
            public string ID = string.Empty;
            public KeyCode code;
            public KeyHandle handle;

            public ObjectKeyEvent()
            {
            }

            public ObjectKeyEvent(GameObject obj, KeyCode code, KeyHandle handle, int index, string id)
            {
                this.ID = id;
                this.obj = obj;
                this.code = code;
                this.handle = handle;
                this.Index = index;
            }
        }
    }
}
