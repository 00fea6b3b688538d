/*
 * Copies pixels into a new RGB24 Texture2D without mipmaps, which the caller then owns. One path
 * renders a given camera into a temporary screen-sized RenderTexture and reads a rectangle from
 * it. The other two read from whatever RenderTexture.active currently is, which is the screen when
 * it is null.
 */
using UnityEngine;
namespace RenbeRio.Helper
{
    /// <summary>
    /// uGUI截图工具
    /// </summary>
    class HelperScreenShot : Singleton<HelperScreenShot>
    {
        //截取屏幕中的(r)
        public Texture2D CaptureScreen(Camera came, Rect r)
        {
            //   RenderTexture针对摄像机   Texture2D针对图片
            //创建一个RenderTexture对象   
            RenderTexture rt = new RenderTexture(Screen.width, Screen.height, 0);
            //临时设置相关相机的targetTexture为rt, 并手动渲染相关相机   
            came.targetTexture = rt;
            // The camera renders once into rt, outside the normal frame rendering.
            came.Render();
            //激活这个rt, 并从中中读取像素。   
            RenderTexture.active = rt;
            // The texture is sized to r, and ReadPixels copies that region to the texture's
            // origin; r has to lie inside the screen-sized rt.
            Texture2D screenShot = new Texture2D((int)r.width, (int)r.height, TextureFormat.RGB24, false);
            screenShot.ReadPixels(r, 0, 0);// 注：这个时候，它是从RenderTexture.active中读取像素   
            screenShot.Apply();
            //重置相关参数，以使用camera继续在屏幕上显示   
            came.targetTexture = null;
            RenderTexture.active = null;
            // The camera and active target are reset before the temporary RenderTexture is
            // destroyed.
            GameObject.Destroy(rt);

            return screenShot;
        }

        //取得某个范围内的Texture2D
        public Texture2D CaptureScreen(Rect rect)
        {
            Debug.LogError(rect.ToString());
            // Unlike the camera overload, no render target is set, so the result depends on the
            // caller's current RenderTexture.active.
            Texture2D screenShot = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
            screenShot.ReadPixels(rect, 0, 0);// 注：这个时候，它是从RenderTexture.active中读取像素   
            screenShot.Apply();
            return screenShot;
        }

        public Texture2D FullScreenShot()
        {
            Texture2D screenShot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
            screenShot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);// 注：这个时候，它是从RenderTexture.active中读取像素   
            screenShot.Apply();
            return screenShot;
        }
    }
}
