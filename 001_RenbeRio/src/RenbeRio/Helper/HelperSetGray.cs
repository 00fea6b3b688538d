/*
 * Sets the material of every active Image under this object, and of each Graphic in
 * NeedHandleList, to GrayMat when Gray is true, or to null (the default material) when it is
 * false. It runs in Start and again in Update whenever Gray changes. The context-menu commands set
 * the flag and apply it at once. Nothing changes while GrayMat is null.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RenbeRio.Helper
{
    public class HelperSetGray : MonoBehaviour
    {
        public Material GrayMat;
        /// <summary>
        /// Starts equal to Gray's default, so Update does not repeat the work Start does for a gray
        /// object.
        /// </summary>
        private bool mLastGray = true;
        private Image[] mImageList;
        public List<Transform> NotHandleImageList;
        public List<Graphic> NeedHandleList;

        public bool Gray = true;

        private void Start()
        {
            SetGrayValue();
        }

        private void UpdateList()
        {
            // Without includeInactive, inactive children are skipped and keep their material.
            mImageList = GetComponentsInChildren<Image>();
        }

        private void Update()
        {
            if (Gray != mLastGray)
            {
                mLastGray = Gray;
                SetGrayValue();
            }
        }

        private void SetGrayValue()
        {
            UpdateList();
            if (GrayMat != null)
            {


                foreach (Image img in mImageList)
                {
                    if (NotHandleImageList != null && NotHandleImageList.Contains(img.transform))
                    {
                        continue;
                    }
                    // null puts the Graphic back on its default UI material.
                    img.material = Gray ? GrayMat : null;
                }

                // Listed graphics are always set, even when they are also in NotHandleImageList or
                // outside this hierarchy.
                foreach (Graphic img in NeedHandleList)
                {
                    img.material = Gray ? GrayMat : null;
                }
            }
        }

        [ContextMenu("SetGray")]
        private void SetGray()
        {
            Gray = true;
            mLastGray = Gray;
            SetGrayValue();
        }

        [ContextMenu("SetDefault")]
        private void SetDefault()
        {
            Gray = false;
            mLastGray = Gray;
            SetGrayValue();
        }
    }
}
