/*
 * Builds an NGUI UIAtlas at runtime from a list of textures. CreateSprites turns each Texture2D
 * into a SpriteEntry, trimming transparent edges or premultiplying alpha when the static settings
 * ask for it. UpdateTexture packs the entries into one texture and writes the packed pixel rects
 * back into them. ReplaceSprites then brings the atlas sprite list in line with the entries by
 * name. The atlas material has to exist before packing, because the packed texture is assigned to
 * it.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Creat UIAtlas from textures or texture.
/// </summary>
public class CreatAtlas
{
    /// <summary>
    /// Sprite data that also carries its source texture; temporaryTexture is true when tex is a new
    /// trimmed or premultiplied copy rather than the input texture.
    /// </summary>
    public class SpriteEntry : UISpriteData
    {
        public Texture2D tex;
        public bool temporaryTexture;
    }

    /// <summary>
    /// Static options read by CreateSprites; they are shared by every atlas built afterwards.
    /// </summary>
    public class Setting
    {
        /// <summary>
        /// whether to trim transparent pixels
        /// </summary>
        public static bool atlasTrimming = false;
        public static bool atlasPMA;

        public static bool unityPacking;
    }

    /// <summary>
    /// Whether or not to trim transparent pixels on the edges of the sprites.
    /// </summary>

    public static bool IsTrim
    {
        get
        {
            return Setting.atlasTrimming;
        }
        set
        {
            Setting.atlasTrimming = value;
        }
    }

    public static UIAtlas CreatAtlasFromTex(List<Texture> textures)
    {
        GameObject go = new GameObject("UIAtlas");
        go.hideFlags = HideFlags.HideInHierarchy;
        UIAtlas atlas = go.AddComponent<UIAtlas>();
        string shaderName = "Unlit/Transparent Colored";
        var shader = Shader.Find(shaderName);
        // The material must exist before UpdateTexture, which sets the packed texture as its
        // mainTexture.
        go.GetComponent<UIAtlas>().spriteMaterial = new Material(shader);

        var sprites = CreateSprites(textures);
        atlas.spriteMaterial.mainTexture = UpdateTexture(atlas, sprites);
        ReplaceSprites(atlas, sprites);
        return atlas;
    }

    public static List<SpriteEntry> CreateSprites(List<Texture> textures)
    {
        var list = new List<SpriteEntry>();

        // Non-Texture2D entries are skipped, so the sprite list can be shorter than the input
        // list.
        foreach (Texture tex in textures)
        {
            Texture2D oldTex = tex as Texture2D;

            if (oldTex == null)
                continue;

            // With neither trimming nor premultiplied alpha, the texture is used as it is, at full
            // size, with no pixel copy.
            if (!Setting.atlasTrimming && !Setting.atlasPMA)
            {
                SpriteEntry sprite = new SpriteEntry();
                sprite.SetRect(0, 0, oldTex.width, oldTex.height);
                sprite.tex = oldTex;
                sprite.name = oldTex.name;
                sprite.temporaryTexture = false;
                list.Add(sprite);
                continue;
            }

            Color32[] pixels = oldTex.GetPixels32();

            // Bounds start inverted (min at the size, max at 0), so any opaque pixel pulls them
            // in. A fully transparent texture leaves newWidth or newHeight at zero or below, and
            // it is dropped.
            int xmin = oldTex.width;
            int xmax = 0;
            int ymin = oldTex.height;
            int ymax = 0;
            int oldWidth = oldTex.width;
            int oldHeight = oldTex.height;

            if (Setting.atlasTrimming)
            {
                // Find solid pixels
                for (int y = 0, yw = oldHeight; y < yw; ++y)
                {
                    for (int x = 0, xw = oldWidth; x < xw; ++x)
                    {
                        Color32 c = pixels[y * xw + x];

                        if (c.a != 0)
                        {
                            if (y < ymin) ymin = y;
                            if (y > ymax) ymax = y;
                            if (x < xmin) xmin = x;
                            if (x > xmax) xmax = x;
                        }
                    }
                }
            }
            else
            {
                xmin = 0;
                xmax = oldWidth - 1;
                ymin = 0;
                ymax = oldHeight - 1;
            }

            // Example: a 10x10 texture whose opaque pixels span x 2..7 and y 3..8 trims to 6x6.
            // Its padding is 2 left, 3 at ymin, 10-6-2=2 right and 10-6-3=1 on the far side.
            int newWidth = xmax - xmin + 1;
            int newHeight = ymax - ymin + 1;

            if (newWidth > 0 && newHeight > 0)
            {
                // Create a new sprite
                SpriteEntry sprite = new SpriteEntry();
                sprite.x = 0;
                sprite.y = 0;
                // The full source size is written here as a placeholder; PackTextures later
                // overwrites x, y, width and height with the packed rect.
                sprite.width = oldTex.width;
                sprite.height = oldTex.height;

                // A copy is made whenever PMA is on, even without trimming, because the pixels
                // themselves change.
                if (!Setting.atlasPMA && newWidth == oldWidth && newHeight == oldHeight)
                {
                    // No change in size
                    sprite.tex = oldTex;
                    sprite.name = oldTex.name;
                    sprite.temporaryTexture = false;
                }
                else
                {
                    // The sprite has been trimmed
                    var newPixels = new Color32[newWidth * newHeight];

                    for (int y = 0; y < newHeight; ++y)
                    {
                        for (int x = 0; x < newWidth; ++x)
                        {
                            int newIndex = y * newWidth + x;
                            // Reads the source row by row with ymin and xmin offsets, in the same
                            // row order that GetPixels32 returns.
                            int oldIndex = (ymin + y) * oldWidth + (xmin + x);
                            if (Setting.atlasPMA)
                            {
                                newPixels[newIndex] = NGUITools.ApplyPMA(pixels[oldIndex]);
                            }
                            else
                            {
                                newPixels[newIndex] = pixels[oldIndex];
                            }
                        }
                    }
                    sprite.temporaryTexture = true;
                    sprite.name = oldTex.name;
                    sprite.tex = new Texture2D(newWidth, newHeight);
                    sprite.tex.SetPixels32(newPixels);
                    sprite.tex.Apply();

                    // Remember the padding offset
                    sprite.SetPadding(xmin, ymin, oldWidth - newWidth - xmin, oldHeight - newHeight - ymin);
                }
                list.Add(sprite);
            }
        }
        return list;
    }

    static Texture2D UpdateTexture(UIAtlas atlas, List<SpriteEntry> sprites)
    {
        var tex = new Texture2D(1, 1, TextureFormat.RGBA32, false);
        PackTextures(tex, sprites);
        atlas.spriteMaterial.mainTexture = tex;
        return tex;
    }

    static void PackTextures(Texture2D tex, List<SpriteEntry> sprites)
    {
        Texture2D[] textures = new Texture2D[sprites.Count];

        for (int i = 0; i < sprites.Count; ++i)
            textures[i] = sprites[i].tex;

        // Packs with 1 pixel of padding and at most 2048 pixels per side; the returned rects are
        // normalized and in the same order as the textures array.
        Rect[] rects = tex.PackTextures(textures, 1, 2048);
        for (int i = 0; i < sprites.Count; ++i)
        {
            Rect rect = NGUIMath.ConvertToPixels(rects[i], tex.width, tex.height, true);

            // Padding is required to avoid edge artifacts when stretching the image

            // Strange Unity bug -- for some textures you get a 1px offset, other times you don't.
            // A size mismatch is reported as a warning and the packed rect is still used.
            if (Mathf.RoundToInt(rect.width) != textures[i].width)
                Debug.LogWarning("Sprite " + sprites[i].name + " was scaled down to fit into the atlas.");

            SpriteEntry se = sprites[i];
            se.x = Mathf.RoundToInt(rect.x);
            se.y = Mathf.RoundToInt(rect.y);
            se.width = Mathf.RoundToInt(rect.width);
            se.height = Mathf.RoundToInt(rect.height);
        }
    }
    /// <summary>
    /// Replace the internal list of sprites with a new list.
    /// </summary>

    public static void ReplaceSprites(UIAtlas atlas, List<SpriteEntry> sprites)
    {
        // Each entry is merged into the atlas list by name; old entries not matched by any new
        // entry are then removed.
        List<UISpriteData> spriteList = atlas.spriteList;
        List<UISpriteData> sprites2 = new List<UISpriteData>();
        for (int i = 0; i < sprites.Count; i++)
        {
            SpriteEntry se = sprites[i];
            UISpriteData sd = AddSprite(spriteList, se);
            sprites2.Add(sd);
        }

        int index = spriteList.Count;
        // Iterates backwards so that RemoveAt does not shift entries that are still to be checked.
        while (index > 0)
        {
            UISpriteData sd = spriteList[--index];
            if (!sprites2.Contains(sd))
                spriteList.RemoveAt(index);
        }
        atlas.SortAlphabetically();
        atlas.MarkAsChanged();
    }

    /// <summary>
    /// Add a new sprite to the list, or update the one with the same name.
    /// </summary>
    public static UISpriteData AddSprite(List<UISpriteData> sprites, SpriteEntry se)
    {
        // Updates the first sprite with a matching name; two entries with the same name therefore
        // share one UISpriteData, and the later copy wins.
        foreach (UISpriteData sp in sprites)
        {
            if (sp.name == se.name)
            {
                sp.CopyFrom(se);
                return sp;
            }
        }
        UISpriteData ns = new UISpriteData();
        ns.CopyFrom(se);
        sprites.Add(ns);
        return ns;
    }
}
