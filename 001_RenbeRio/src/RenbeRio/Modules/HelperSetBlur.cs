/*
 * Shows a blurred image on this object's RawImage through the shared BlurHelper. On Awake it finds
 * that helper or creates it from the Resources path "Prefabs/BlurHelper". It then puts img into
 * the helper's Bg and the helper's render texture into the RawImage. Update passes blurSize to the
 * blur effect whenever it changes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RenbeRio.Modules
{
    [RequireComponent(typeof(RawImage))]
    public class HelperSetBlur : MonoBehaviour
    {
        /// <summary>
        /// 需要模糊的图片
        /// </summary>
        public Sprite img;

        BlurHelper blurHelper;
        const string PATH = "Prefabs/BlurHelper";

        float oldBlurSize;
        [Range(0, 5)]
        public float blurSize;

        /// <summary>
        /// Reading this may instantiate the prefab as a side effect. It is false when no helper can
        /// be found or made, or when Rt, Bg or Blur is unset.
        /// </summary>
        public bool CanBlur
        {
            get
            {
                blurHelper = BlurHelper.Singleton;
                if (blurHelper == null)
                {
                    blurHelper = initBlurHelperPrefab();
                }
                if (blurHelper == null) return false;
                if (blurHelper.Rt == null) return false;
                if (blurHelper.Bg == null) return false;
                if (blurHelper.Blur == null) return false;

                return true;
            }
        }

        void Awake()
        {
            init();
        }

        void Update()
        {
            // oldBlurSize starts at 0, so a non-zero inspector value is passed on the first frame.
            if (blurSize != oldBlurSize)
            {
                oldBlurSize = blurSize;
                blurHelper.Blur.blurSize = blurSize;
            }
        }

        void init()
        {
            if (!CanBlur) return;

            // With no img set, the helper keeps whatever sprite Bg already has.
            if (img)
            {
                blurHelper.Bg.sprite = img;
            }

            GetComponent<RawImage>().texture = blurHelper.Rt;
        }

        /// <summary>
        /// 初始化 BlurHelper类
        /// </summary>
        /// <returns>如果不成功 则返回 null</returns>
        BlurHelper initBlurHelperPrefab()
        {
            var blurHelperPrefab = Resources.Load<GameObject>(PATH);

            // Returns null when the resource is missing or the created object has no BlurHelper
            // component.
            if (blurHelperPrefab == null) return null;

            var gobj = Instantiate(blurHelperPrefab) as GameObject;

            var invokeHelper = gobj.GetComponent<BlurHelper>();

            if (invokeHelper == null) return null;

            return invokeHelper;
        }
    }

}
