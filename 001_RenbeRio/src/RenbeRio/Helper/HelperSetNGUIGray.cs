/*
 * Switches the material of every UISprite under this object between GrayMat and null, skipping any
 * sprite whose transform is in NotHandleList. Update reapplies only when Gray changes. The two
 * context-menu commands set Gray and also sync mLastGray, so Update does not repeat their work.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RenbeRio.Helper
{
    // 设置UI灰度
    class HelperSetNGUIGray : MonoBehaviour
    {
        public Material GrayMat;
        UISprite[] mImageList = null; // 所有UISprite组件
        public bool Gray = true;
        /// <summary>
        /// Matches Gray's default, so the grey state is applied by Start, not by a change seen in
        /// Update.
        /// </summary>
        bool mLastGray = true;
        public List<Transform> NotHandleList;
        void Start()
        {
            SetGrayValue();
        }

        // 更新组件列表
        void UpdateList()
        {
            mImageList = GetComponentsInChildren<UISprite>();
        }

        void Update()
        {
            if (Gray != mLastGray)
            {
                mLastGray = Gray;
                SetGrayValue();
            }
        }

        void SetGrayValue()
        {
            UpdateList();

            // With no GrayMat assigned, nothing changes in either direction, including a switch
            // back to the default.
            if (GrayMat != null)
            {
                foreach (var item in mImageList)
                {
                    if (NotHandleList != null)
                    {
                        if (NotHandleList.Contains(item.transform))
                            continue;
                    }
                    // Null hands the sprite back to its default material.
                    item.material = Gray ? GrayMat : null;
                }
            }
        }

        [ContextMenu("SetGray")]
        void SetGray()
        {
            Gray = true;
            mLastGray = Gray;
            SetGrayValue();
        }
        [ContextMenu("SetDefault")]
        void SetDefault()
        {
            Gray = false;
            mLastGray = Gray;
            SetGrayValue();
        }
    }
}
