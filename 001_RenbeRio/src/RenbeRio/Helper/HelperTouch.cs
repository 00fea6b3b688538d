/*
 * Blocks touches by showing a transparent full-screen Image named "TouchMask" on top of the object
 * named "Canvas". Not shows the mask and can schedule a HelperTimer callback to hide it. Can
 * cancels that callback and hides the mask. mTimer holds the pending timer's id, so each call
 * cancels the previous one and the latest delay wins.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RenbeRio.Helper
{
    // 触屏工具
    public class HelperTouch
    {
        public static int GetTouchNum()
        {
            return Input.touchCount;
        }

        public static bool MultiTouch()
        {
            return true;
        }

        // 是否不可触碰
        public static bool IsNot
        {
            get
            {
                // Before the mask is first created, input counts as allowed.
                if (mMask == null)
                {
                    return false;
                }
                return mMask.gameObject.activeSelf;
            }
        }

        /// <summary>
        /// Starts at 0, an id HelperTimer never issues, so the first Kill matches nothing.
        /// </summary>
        static uint mTimer;

        // 不可触碰，time秒后恢复
        public static void Not(float time = 0f, float leftX = 0f)
        {
            CheckMask();
            // Moved to last sibling so it draws above, and receives hits before, the other Canvas
            // children, including panels added since.
            mMask.SetAsLastSibling();
            if (leftX > 0)
            {
                // The mask is stretched, so this shifts it right by leftX and leaves a strip of
                // that width on the left uncovered. The offset is not reset by a later call with
                // leftX of 0.
                mMask.anchoredPosition = new Vector2(leftX, 0);
            }
            mMask.gameObject.SetActive(true);

            HelperTimer.Kill(mTimer);
            // With a time of 0 or less, the mask stays up until Can is called.
            if (time > 0)
            {
                mTimer = HelperTimer.Wait(time, delegate()
                {
                    // Checked because the mask can be destroyed, for example with its Canvas,
                    // before the delay ends.
                    if (mMask != null)
                    {
                        mMask.gameObject.SetActive(false);
                    }
                });
            }
        }

        // 可触碰
        public static void Can()
        {
            HelperTimer.Kill(mTimer);

            if (mMask != null)
            {
                mMask.gameObject.SetActive(false);
            }
        }

        static RectTransform mMask = null;

        // 检测Mask是否存在，不存在创建
        static void CheckMask()
        {
            if (mMask != null)
            {
                return;
            }

            // Throws if no object named "Canvas" exists, because canvas is then null.
            GameObject canvas = GameObject.Find("Canvas");

            GameObject obj = new GameObject("TouchMask");

            obj.transform.SetParent(canvas.transform);

            Image img = obj.AddComponent<Image>();
            // Alpha 0 keeps the mask invisible. As an Image, it still catches raycasts by default,
            // and that is what blocks the touches.
            img.color = new Color(0, 0, 0, 0);

            mMask = img.GetComponent<RectTransform>();

            // Stretch anchors with zero offsets make the mask fill its parent.
            mMask.anchorMin = Vector2.zero;
            mMask.anchorMax = Vector2.one;

            mMask.offsetMin = Vector2.zero;
            mMask.offsetMax = Vector2.zero;

            mMask.localScale = Vector3.one;
            mMask.localPosition = Vector3.zero;
        }
    }
}
