using UnityEngine;

namespace RenbeRio.Helper
{
    /// <summary>
    /// 中间件类：Shader
    /// </summary>
    public class HelperShader
    {
        /// <summary>
        /// 根据名字查找一个着色器
        /// </summary>
        /// <param name="name">着色器的名字</param>
        /// <returns>找到的着色器； 没有找到则返回空。</returns>
        public static Shader GetShader(string name)
        {
            // Returns null when no shader has that name.
            return Shader.Find(name);
        }
    }
}
