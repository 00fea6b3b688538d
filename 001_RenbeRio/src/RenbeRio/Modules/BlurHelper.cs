/*
 * Component on the blur prefab that exposes the blur effect, the source image and the render
 * texture. It sets itself as the static Singleton in Awake and clears it in OnDestroy, so the
 * latest one awakened wins.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RenbeRio.Modules
{
    public class BlurHelper : MonoBehaviour
    {
        static BlurHelper _Singleton = null;
        public static BlurHelper Singleton { get { return _Singleton; } }

        /// <summary>
        /// 当BlurPrefab时 首先会获取这个
        /// </summary>
        public JavBlur Blur;
        /// <summary>
        /// 模糊图片
        /// </summary>
        public Image Bg;
        /// <summary>
        /// 渲染纹理
        /// </summary>
        public RenderTexture Rt;

        void Awake()
        {
            _Singleton = this;
        }

        void OnDestroy()
        {
            _Singleton = null;
        }
    }
}
