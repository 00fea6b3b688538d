/*
 * Resolves sprites for UI Image components and applies them, from two sources: atlas prefabs that
 * carry an ImageTitle component, or ResourceManager.LoadSpriteFromAtlas for asset-bundle atlases.
 * Atlas prefabs are loaded through ResourceManager.LoadPrefab and cached by atlas name.
 * SetSpriteName picks the source, then GetSprite or GetSpriteFromABAtlas returns the sprite.
 * GetSprite and GetImageTitle share the static mImgesDic cache and reload an entry whose
 * GameObject has been destroyed. The avatar helpers map a logo id to an "Avatar_<id>" sprite name
 * and look it up in a named atlas through GetSprite, and the alpha helpers rewrite only the alpha
 * channel of an Image color.
 */
using UnityEngine;
using UnityEngine.UI;
using RenbeRio;
using RenbeRio.Modules;
using SLua;
using System.Collections.Generic;

namespace RenbeRio.Helper
{
    /// <summary>
    /// Marks the class for SLua binding so its static and extension methods can be called from Lua.
    /// </summary>
    [CustomLuaClassAttribute]
    public static class UtilAtlas
    {
        /// <summary>
        /// 动态设置Image的Sprite
        /// </summary>
        /// <param name="image">需要设置的image</param>
        /// <param name="name">图片名称</param>
        /// <param name="atlas">图集名称</param>
        /// <param name="isImageTitle">是否是图片标题【相对于本地】</param>
        /// <param name="path">图集所在地址</param>
        /// <returns></returns>
        public static bool SetSpriteName(this Image image, string name, string atlas, bool isImageTitle = true, string path = "")
        {
            // Both null checks log and return false without touching the image, so a false result
            // means either bad input or a missing sprite.
            if (image == null)
            {
                DebugLog.LogErr("SetSpriteName ERROR ： image is null !!!!");
                return false;
            }

            if (string.IsNullOrEmpty(name))
            {
                DebugLog.LogErr("SetSpriteName ERROR ： name is null !!!!");
                return false;
            }

            Sprite sprite = null;
            if (isImageTitle)
            {
                sprite = UtilAtlas.GetSprite(name, atlas, path);
            }
            else
            {
                // The asset-bundle route goes straight to ResourceManager, skipping mImgesDic, and
                // ignores path.
                sprite = UtilAtlas.GetSpriteFromABAtlas(name, atlas);                
            }

            // When the sprite is missing, the image keeps whatever sprite it already had.
            if (sprite == null)
            {
                return false;
            }

			image.sprite = sprite;
            // A sprite with no alpha split texture clears the renderer's alpha texture, so none
            // left from a previously assigned sprite stays on the renderer.
            if (image.sprite.associatedAlphaSplitTexture == null)
            {
                image.canvasRenderer.SetAlphaTexture(null);
            }

            return true;
        }

        public static string GetSpriteName(this Image image)
        {
            // Returns an empty string, not null, when there is no image or no sprite.
            if (image == null || image.sprite == null)
            {
                DebugLog.LogErr("SetSpriteName ERROR ： image is null !!!!");
                return string.Empty;
            }
            return image.sprite.name;
        }

        /// <summary>
        /// Cache keyed by atlas name, where each value pairs the loaded atlas prefab with its
        /// ImageTitle component. GetSprite and GetImageTitle add entries, and an entry is removed
        /// only when a later lookup finds its GameObject destroyed.
        /// </summary>
        static Dictionary<string, KeyValuePair<GameObject, ImageTitle>> mImgesDic = new Dictionary<string, KeyValuePair<GameObject, ImageTitle>>();

        public static Sprite GetSprite(string name, string atlas, string path = "")
        {
            KeyValuePair<GameObject, ImageTitle> kvPair;
            ImageTitle imageTitle = null;

            bool isReLoad = false;
            // Three outcomes. A missing entry, or one whose GameObject compares equal to null
            // (Unity reports destroyed objects this way), forces a reload. A live entry reuses its
            // ImageTitle, re-reading the component if the stored one is null, without writing it
            // back to the cache.
            if (mImgesDic.TryGetValue(atlas, out kvPair))
            {
                if (kvPair.Key == null)
                {
                    mImgesDic.Remove(atlas);
                    isReLoad = true;
                }
                else
                {
                    imageTitle = kvPair.Value;
                    if (imageTitle == null)
                    {
                        imageTitle = kvPair.Key.GetComponent<ImageTitle>();
                        if (imageTitle == null)
                        {
                            DebugLog.LogErr("SetSpriteName ERROR ： ImageTitle is null !!!! --->{0}", atlas);
                            return null;
                        }
                    }
                }
            }
            else
            {
                isReLoad = true;
            }

            // path is used only on a reload, so once an atlas name is cached a different path for
            // the same name has no effect.
            if (isReLoad)
            {
                // An empty path falls back to the default folder, so GetSprite("x",
                // "UserHeadAtlas") passes "UserHeadAtlas" and "Prefabs/Atlas/" to LoadPrefab.
                if (string.IsNullOrEmpty(path))
                {
                    path = "Prefabs/Atlas/";
                }

                GameObject obj = ResourceManager.Instance.LoadPrefab(atlas, path);
                if (obj == null)
                {
                    DebugLog.LogErr("SetSpriteName ERROR ： atlas is null !!!! --->{0}", atlas);
                    return null;
                }

                imageTitle = obj.GetComponent<ImageTitle>();
                if (imageTitle == null)
                {
                    DebugLog.LogErr("SetSpriteName ERROR ： ImageTitle is null !!!! --->{0}", atlas);
                    return null;
                }

                kvPair = new KeyValuePair<GameObject, ImageTitle>(obj, imageTitle);
                // Add cannot hit a duplicate key here, because a stale entry was removed above and
                // a missing one never existed.
                mImgesDic.Add(atlas, kvPair);
            }


            // A cached or freshly loaded atlas that lacks the sprite yields null, with an error
            // naming both the atlas and the sprite.
            if (imageTitle.Get(name) == null)
            {
                DebugLog.LogErr("SetSpriteName ERROR：the atlas Has no sprite --->atlas: {0}, name :{1}", atlas, name);
                return null;
            }

            return imageTitle.Get(name);
        }

        /// <summary>
        /// 动态配置image渲染透明度
        /// </summary>
        /// <param name="image">image对象</param>
        /// <param name="alpha">透明度值</param>
        public static void SetAlpha(this Image image, float alpha)
        {
            if (image == null)
            {
                DebugLog.LogErr("SetAlpha ERROR ： image is null !!!!");
                return;
            }
            // Keeps red, green and blue, and writes alpha exactly as given.
            image.color = new Color(image.color.r, image.color.g, image.color.b, alpha);
        }

        public static void AddAlpha(this Image image, float alpha)
        {
            if (image == null)
            {
                DebugLog.LogErr("SetAlpha ERROR ： image is null !!!!");
                return;
            }
            // The offset is added to the current alpha with no clamp, so 0.8 plus 0.5 stores 1.3.
            float _alpha = image.color.a;
            image.color = new Color(image.color.r, image.color.g, image.color.b, _alpha + alpha);
        }

        public static void MinusAlpha(this Image image, float alpha)
        {
            if (image == null)
            {
                DebugLog.LogErr("SetAlpha ERROR ： image is null !!!!");
                return;
            }
            // Subtracts with no clamp, so 0.2 minus 0.5 stores -0.3.
            float _alpha = image.color.a;
            image.color = new Color(image.color.r, image.color.g, image.color.b, _alpha - alpha);
        }

        public static string GetUserAvatarSpriteName()
        {
            // Reads SelfInfo.LogoID from PermanentModel and maps it through the int overload
            // below.
            var logoId = PermanentModel.SelfInfo.LogoID;
            return GetUserAvatarSpriteName(logoId);
        }

        public static Sprite GetUserAvatarById(int logoId)
        {
            // 当值大于等于八时，设置默认头像
            if (logoId >= 8)
            {
                logoId = 0;
            }
            
            // For example, logo id 12 becomes 0 and resolves "Avatar_0", while 5 resolves
            // "Avatar_5". Negative ids are not remapped, so -1 gives "Avatar_-1".
            var logoName = "Avatar_" + logoId;
            var sprite = GetSprite(logoName, "UserHeadAtlas");
            
            return sprite;
        }
        
        public static Sprite GetUserAvatarBySuffixForTable(int logoId)
        {
            // 当值大于等于八时，设置默认头像
            if (logoId >= 8)
            {
                logoId = 0;
            }
            
            var logoName = "Avatar_" + logoId;
            // Same naming as GetUserAvatarById, but looked up in TableAtlas instead of
            // UserHeadAtlas.
            var sprite = GetSprite(logoName, "TableAtlas");
            
            return sprite;
        }


        public static Sprite GetUserAvatarBySpriteName(string name)
        {
            // The name is passed through unchanged, so it must already match a sprite in
            // UserHeadAtlas.
            var sprite = GetSprite(name, "UserHeadAtlas");
            return sprite;
        }
        
        public static string GetUserAvatarSpriteName(int logoId)
        {
            // 当值大于等于八时，设置默认头像
            if (logoId >= 8)
            {
                logoId = 0;
            }
            
            // Builds only the name and loads nothing; the result can be passed to
            // GetUserAvatarBySpriteName.
            var logoName = "Avatar_" + logoId;

            return logoName;
        }

        public static ImageTitle GetImageTitle(string atlas, string path = "")
        {
            // Same cache lookup, reload and default path as GetSprite, but returns the atlas
            // component itself, or null when the prefab or its ImageTitle is missing.
            KeyValuePair<GameObject, ImageTitle> kvPair;
            ImageTitle imageTitle = null;

            bool isReLoad = false;
            if (mImgesDic.TryGetValue(atlas, out kvPair))
            {
                if (kvPair.Key == null)
                {
                    mImgesDic.Remove(atlas);
                    isReLoad = true;
                }
                else
                {
                    imageTitle = kvPair.Value;
                    if (imageTitle == null)
                    {
                        imageTitle = kvPair.Key.GetComponent<ImageTitle>();
                        if (imageTitle == null)
                        {
                            DebugLog.LogErr("GetImageTitle ERROR ： ImageTitle is null !!!! --->{0}", atlas);
                            return null;
                        }
                    }
                }
            }
            else
            {
                isReLoad = true;
            }

            if (isReLoad)
            {
                if (string.IsNullOrEmpty(path))
                {
                    path = "Prefabs/Atlas/";
                }

                GameObject obj = ResourceManager.Instance.LoadPrefab(atlas, path);
                if (obj == null)
                {
                    DebugLog.LogErr("GetImageTitle ERROR ： atlas is null !!!! --->{0}", atlas);
                    return null;
                }

                imageTitle = obj.GetComponent<ImageTitle>();
                if (imageTitle == null)
                {
                    Debug.LogErrorFormat("GetImageTitle ERROR ： ImageTitle is null !!!! --->{0}", atlas);
                    return null;
                }

                kvPair = new KeyValuePair<GameObject, ImageTitle>(obj, imageTitle);
                mImgesDic.Add(atlas, kvPair);
            }
            return imageTitle;
        }

        public static string GetRoomAtlasName(int gameId)
        {
            // For example, game id 3 gives "RoomAtlas_3".
            return "RoomAtlas_" + gameId;
        }

        public static bool SetThirdLoginAvatarSprite(this Image image, string url)
        {
            if (image == null)
            {
                DebugLog.LogErr("SetThirdLoginAvatarSprite ERROR ： image is null !!!!");
                return false;
            }

            if (!image.gameObject.activeSelf)
            {
                image.gameObject.SetActiveself(true);
            }

            // True means HelperWebImage.Set returned a component for the object. False comes only
            // from a null image or a null result here.
            HelperWebImage webImage = HelperWebImage.Set(image.gameObject, url);
            if (webImage == null)
            {
                return false;
            }

            return true;
        }
        
        
		public static Sprite GetSpriteFromABAtlas(string name, string atlas)
        {
            // Delegates to ResourceManager with no caching or logging here; callers handle a null
            // result, as SetSpriteName does by returning false.
            return Singleton<ResourceManager>.Instance.LoadSpriteFromAtlas(name, atlas);
        }
    }
}
