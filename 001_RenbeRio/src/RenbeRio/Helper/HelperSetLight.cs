/*
 * Tints every Image, RawImage and Text under this object with a grey of brightness Value. Start
 * applies it once, and Update applies it again only when Value differs from the last value
 * applied. Each time it is applied, the components are collected again, so children added later
 * are included.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RenbeRio.Helper
{
    /// <summary>
    /// 脚本：设置亮度
    /// </summary>
    public class HelperSetLight : MonoBehaviour
    {
        Image[] mImageList = null; // 所有Image组件
        RawImage[] mRawList = null; // 所有RawImage组件
        Text[] mTextList = null; // 所有Text组件

        /// <summary>
        /// Starts equal to Value's default, so Update does nothing until Value changes. Start takes
        /// care of the first apply.
        /// </summary>
        float mLastLight = 1; // 上一次亮度
        public float Value = 1; // 当前亮度

        void Start()
        {
            SetLightValue();
        }

        // 更新组件列表
        void UpdateList()
        {
            mImageList = GetComponentsInChildren<Image>();
            mRawList = GetComponentsInChildren<RawImage>();
            mTextList = GetComponentsInChildren<Text>();
        }

        void Update()
        {
            if (Value != mLastLight)
            {
                mLastLight = Value;
                SetLightValue();
            }
        }

        void SetLightValue()
        {
            // The component lists are refreshed on every apply rather than cached once, so the
            // tint also reaches children created after Start.
            UpdateList();

            // The three-argument Color sets alpha to 1, so any transparency on these graphics is
            // overwritten. For example, Value 0.5 gives (0.5, 0.5, 0.5, 1).
            Color mColor = new Color(Value, Value, Value);

            foreach (var item in mImageList)
            {
                if (item != null)
                {
                    item.color = mColor;
                }
            }
            foreach (var item in mRawList)
            {
                if (item != null)
                {
                    item.color = mColor;
                }
            }
            foreach (var item in mTextList)
            {
                if (item != null)
                {
                    item.color = mColor;
                }
            }
        }
    }
}
