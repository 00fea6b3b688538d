/*
 * Turns messages queued in ToastMgr.MsgQueue into toasts on screen, at most one per frame. It also
 * keeps a stack of the visible toasts that use the default ratio. Each Update, if no shift
 * animation is running, it instantiates the toast prefab, dequeues one message, pushes older
 * toasts up by the new toast's height and removes any older toast with the same text. The stack is
 * then capped at MAX_SHOW_NUM by destroying the oldest. The static Singleton is set in Awake;
 * ToastMgr uses it to create and clear this component.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using RenbeRio.Helper;
using UnityEngine.UI;

namespace RenbeRio.Modules
{
    public class ToastCheck : MonoBehaviour
    {
        /// <summary>
        /// This is set in Awake, so it is usable as soon as ToastMgr adds the component.
        /// </summary>
        private static ToastCheck _Singleton;

      /// <summary>
      /// Index 0 is the oldest, highest toast and the last entry is the newest; the cap and the
      /// shift callbacks rely on that order.
      /// </summary>
      public List<Toast> ShowQueue = new List<Toast>();

        private const string PATH = "Prefabs/UIPanel/Toast";

        /// <summary>
        /// While this is true, Update creates no new toast, so shifts never overlap. Only the Up
        /// callback of the last toast, or an empty ShowQueue, clears it.
        /// </summary>
        private bool isMoveUping = false;

        private const float DEFAULT_RATIO = 0.2f;
        private const float DEFAULT_YPOS = 160;
        private const int MAX_SHOW_NUM = 3;

        public static ToastCheck Singleton
        {
            get { return _Singleton; }
        }

        void Awake()
        {
            _Singleton = this;
        }
        void Update()
        {
            CheckToastQueue();
        }

        private void CheckToastQueue()
        {
            // With nothing tracked, no Up callback is pending that could clear the flag, so it is
            // reset here.
            if (ShowQueue.Count == 0)
            {

                isMoveUping = false;
            }

            if (isMoveUping)
            {
                return;
            }


            if (ToastMgr.Singleton == null) { return; }
            if (ToastMgr.Singleton.MsgQueue == null || ToastMgr.Singleton.MsgQueue.Count == 0) { return; }

            initToast();
        }

        public void initToast()
        {
            // If the prefab cannot be created, this returns before Dequeue, so the message stays
            // queued and is tried again next frame.
            GameObject temp = initPrefab(PATH);
            if (temp == null)
            {
                return;
            }

            Toast toast = temp.GetComponent<Toast>();
            Hashtable hashtable = ToastMgr.Singleton.MsgQueue.Dequeue();
            // ToastMgr.Show stores these values as boxed floats, so unboxing them with float casts
            // matches.
            toast.Init((string)hashtable[Toast.KEY_MSG], (float)hashtable[Toast.KEY_RATIO], (float)hashtable[Toast.KEY_YPOS],
                (float)hashtable[Toast.KEY_SHOWTIME], () =>
                {
                    // Runs after the toast fades out and removes this toast from ShowQueue, if it
                    // is tracked.
                    if (ShowQueue.Count > 0)
                    {
                        ShowQueue.Remove(toast);
                    }

                });
            string msg = toast.Msg;
            float height = toast.BGHeight;
            // This is called after Init so BGHeight holds the new toast's height. It also runs
            // before the new toast is added, so only older toasts move.
            CheckShowQueue(msg, height);

            // Only toasts whose ratio is exactly DEFAULT_RATIO are tracked. Toasts with other
            // ratios are still shown, but they are never shifted, capped or removed by
            // DestoryToast.
            if ((float)hashtable[Toast.KEY_RATIO] == DEFAULT_RATIO)
            {
                ShowQueue.Add(toast);

                // For example, adding a fourth toast makes Count 4, so the oldest at index 0 is
                // destroyed and three remain.
                if (ShowQueue.Count > MAX_SHOW_NUM)
                {
                    Toast needDelToast = ShowQueue[0];
                    ShowQueue.RemoveAt(0);
                    if (needDelToast != null)
                    {
                        GameObject.Destroy(needDelToast.gameObject);
                    }


                }
            }

            toast.gameObject.SetActive(true);
        }

        /// <summary>
        /// 检测ShowQueue中是否有相同信息的toast，执行完此方法后ShowQueue中的Toast只有不相同的toast
        /// </summary>
        /// <param name="msg">新toast的信息</param>
        /// <param name="height">新toast的高度</param>
        private void CheckShowQueue(string msg, float height)
        {
            // An empty message returns early, so older toasts are not shifted and nothing is
            // pruned.
            if (string.IsNullOrEmpty(msg))
            {
                return;
            }
            int? index = null;
            // The loop walks backwards so RemoveAt does not skip the entry after each removal.
            // Unity's == null comparison also catches toasts whose GameObject has already been
            // destroyed.
            for (int i = ShowQueue.Count - 1; i >= 0; i--)
            {
                if (ShowQueue[i] == null)
                {
                    ShowQueue.RemoveAt(i);
                }
                else
                {
                    if (string.IsNullOrEmpty(ShowQueue[i].Msg))
                    {
                        ShowQueue.RemoveAt(i);
                    }
                }
            }
            // Only the first, oldest match is removed, because the loop stops at the first equal
            // message.
            for (int i = 0; i < ShowQueue.Count; i++)
            {
                if (ShowQueue[i].Msg == msg)
                {
                    index = i;
                    break;
                }
            }

            // For example, with [A, B, C] and a new message equal to B's, only C moves up by
            // height. B is then destroyed and removed, leaving [A, C] with no gap. If the match is
            // the newest entry, nothing moves and the flag is not set.
            if (index != null)
            {
                for (int i = 0; i < ShowQueue.Count; i++)
                {
                    if (index.HasValue && i > index.Value && ShowQueue[i] != null)
                    {
                        isMoveUping = true;
                        // Only the newest moved toast carries the callback. All moves have the
                        // same 0.2 s duration, so its completion marks the end of the shift.
                        if (i == ShowQueue.Count - 1)
                            ShowQueue[i].Up(() => { isMoveUping = false; }, height);
                        else
                            ShowQueue[i].Up(null, height);
                    }
                }
                if (ShowQueue[index.Value].gameObject != null)
                {
                    Destroy(ShowQueue[index.Value].gameObject);
                }
                ShowQueue.RemoveAt(index.Value);
            }
            else//将已经显示的Toast往上挪
            {
                // With no duplicate, every tracked toast moves up by the new toast's height plus
                // 10.
                for (int i = 0; i < ShowQueue.Count; i++)
                {
                    if (ShowQueue[i] != null)
                    {
                        isMoveUping = true;
                        if (i == ShowQueue.Count - 1)
                            ShowQueue[i].Up(() => { isMoveUping = false; }, height);
                        else
                            ShowQueue[i].Up(null, height);
                    }

                }
            }
        }


        /// <summary>
        /// 实例化预制体
        /// </summary>
        private GameObject initPrefab(string path)
        {
            GameObject tPreObj = Resources.Load<GameObject>(path);
            if (tPreObj == null)
            {
                return null;
            }

            GameObject tObj = (GameObject)GameObject.Instantiate(tPreObj);
            try
            {

                // If no object named Canvas exists, the access throws. The catch then destroys the
                // new instance and returns null.
                tObj.transform.SetParent(GameObject.Find("Canvas").transform);
                // Making it the last sibling draws the toast on top of the other children of the
                // canvas.
                tObj.transform.SetAsLastSibling();
                // SetParent keeps the world position by default. The local position, scale and
                // sizeDelta are therefore copied back from the prefab to undo that change.
                tObj.transform.localPosition = tPreObj.transform.localPosition;
                tObj.transform.localScale = tPreObj.transform.localScale;
                tObj.GetComponent<RectTransform>().sizeDelta = tPreObj.GetComponent<RectTransform>().sizeDelta;
            }
            catch (Exception e)
            {
                DebugLog.LogException("ToastCheck| initPrefab exp",e);
                GameObject.Destroy(tObj);
                return null;
            }

            return tObj;
        }

        /// <summary>
        /// 移除所有提示
        /// </summary>
        public void DestoryToast()
        {
            try {
                if (ShowQueue == null || ShowQueue.Count <= 0) { return; }

                // Every tracked toast's GameObject is destroyed; untracked toasts finish their own
                // fade.
                for (int i = ShowQueue.Count - 1; i >= 0; i--)
                {
                    if (ShowQueue[i] != null && ShowQueue[i].gameObject != null)
                    {
                        Destroy(ShowQueue[i].gameObject);
                    }
                }

                ShowQueue.Clear();
            }
            catch(Exception e)
            {
                DebugLog.LogException("DestoryToast error",e);
            }
            

            


        }
    }
}
