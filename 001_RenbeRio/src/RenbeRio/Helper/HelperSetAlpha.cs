/*
 * Sets the alpha of every Image, RawImage and Text under this object, inactive ones included, to
 * Alpha while keeping their RGB. Start applies it once, and Update reapplies it whenever Alpha
 * changes. Each application re-collects the components, so children added later are included. An
 * element is skipped when its own transform is in NotHandleList or its tag is "NoSetAlpha".
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RenbeRio.Helper
{
    public class HelperSetAlpha : MonoBehaviour
    {
        private Image[] mImageList;
        private RawImage[] mRawList;
        private Text[] mTextList;
        /// <summary>
        /// -1 is never a valid alpha, so the first Update applies the value again even though Start
        /// already did.
        /// </summary>
        private float mLastAlpha = -1;

        private const string NoSetTag = "NoSetAlpha";
        public float Alpha = 1;

        public List<Transform> NotHandleList;

        private void Start()
        {
            SetAlphaValue();
        }

        private void UpdateList()
        {
            // true includes inactive children, so hidden elements already carry the alpha when
            // they are shown.
            mImageList = GetComponentsInChildren<Image>(true);
            mRawList = GetComponentsInChildren<RawImage>(true);

            mTextList = GetComponentsInChildren<Text>(true);
        }

        private void Update()
        {
            if (Alpha != mLastAlpha)
            {
                mLastAlpha = Alpha;
                SetAlphaValue();
            }
        }

        private void SetAlphaValue()
        {
            UpdateList();
            foreach (Image img in mImageList)
            {
                // Contains compares exact transforms, so children of a listed transform are still
                // changed.
                if (NotHandleList != null && NotHandleList.Contains(img.transform))
                {
                    continue;
                }
                if (img != null && img.tag != NoSetTag)
                {
                    // Only alpha changes; an Alpha of 0.5 turns (1,0,0,1) into (1,0,0,0.5).
                    img.color = new Color(img.color.r, img.color.g, img.color.b, Alpha);
                }
            }


            foreach (RawImage img in mRawList)
            {
                if (NotHandleList != null && NotHandleList.Contains(img.transform))
                {
                    continue;
                }
                if (img != null && img.tag != NoSetTag)
                {
                    img.color = new Color(img.color.r, img.color.g, img.color.b, Alpha);
                }
            }

            foreach (Text label in mTextList)
            {
                if (NotHandleList != null && NotHandleList.Contains(label.transform))
                {
                    continue;
                }
                if (label != null && label.tag != NoSetTag)
                {
                    label.color = new Color(label.color.r, label.color.g, label.color.b, Alpha);
                }
            }
        }
    }
}
