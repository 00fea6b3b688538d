/*
 * Maps each string in Chars to the sprite at the same index in Images. The lookup is built lazily
 * on the first access to Map, and Get returns null for a string with no sprite.
 */
using RenbeRio.Helper;
using System.Collections.Generic;
using UnityEngine;

namespace RenbeRio.Helper
{
    /// <summary>
    /// 图片字体
    /// </summary>
    public class ImageFont : MonoBehaviour
    {
        /// <summary>
        /// 字符集合
        /// </summary>
        public string[] Chars;
        /// <summary>
        /// 图片d集合
        /// </summary>
        public Sprite[] Images;

        /// <summary>
        /// 字符集
        /// </summary>
        private Dictionary<string, Sprite> mMap;
        /// <summary>
        /// 获取图片对应的资源图片集
        /// </summary>
        public Dictionary<string, Sprite> Map
        {
            get
            {
                // Built only once; changes to Chars or Images after the first access are not
                // picked up.
                if (mMap == null)
                {
                    SetMap();
                }
                return mMap;
            }
        }
        /// <summary>
        /// 获取指定字符图片
        /// </summary>
        /// <param name="Char"></param>
        /// <returns></returns>
        public Sprite Get(string Char)
        {
            // Char must not be null, since Dictionary.ContainsKey throws on a null key.
            if (this.Map.ContainsKey(Char))
            {
                return Map[Char];
            }
            return null;
        }
        /// <summary>
        /// 初始化字符图片
        /// </summary>
        private void SetMap()
        {
            mMap = new Dictionary<string, Sprite>();
            for (int i = 0; i < Chars.Length; i++)
            {
                // Extra Chars without a matching sprite are skipped, and extra Images are never
                // read.
                if (Images.Length > i)
                {
                    // Indexer assignment lets a repeated string keep the sprite of its last
                    // occurrence, e.g. Chars {"1","1"} maps "1" to Images[1].
                    mMap[Chars[i]] = this.Images[i];
                }
            }
        }
    }
}
