/*
 * Returns sprites by name from a map held on an ImageTitle component of the Resources prefab
 * "Prefabs/ImageAltas".
 */
using System.Collections.Generic;
using RenbeRio;
using UnityEngine;

namespace RenbeRio.Modules
{
    public class ImageAltas
    {
        private static Dictionary<string,Sprite> spriteMaps = null;
        public static Sprite GetSprite(string name)
        {
            if (spriteMaps == null)
            {
                // The prefab is created only to read its map and is then destroyed. The map
                // reference is kept across calls. If that map is null, the prefab is loaded again
                // on the next call.
                var altasGo = Object.Instantiate(Resources.Load("Prefabs/ImageAltas")) as GameObject;

                ImageTitle component = altasGo.GetComponent<ImageTitle>();
                spriteMaps = component.Map;
                Object.Destroy(altasGo);
            }

            if (spriteMaps != null && spriteMaps.ContainsKey(name))
            {
                var sprite = spriteMaps[name];
                return sprite;
            }

            // An unknown name gives null.
            return null;
        }
    }
}
