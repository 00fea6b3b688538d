/*
 * Looks up sprites by name from a serialized list, building a name-to-sprite dictionary on first
 * access.
 */
namespace RenbeRio.Modules
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class ImageTitle : MonoBehaviour
    {
        /// <summary>
        /// Built lazily by the Map getter. After that, changes to Images take effect only when
        /// SetMap is called again.
        /// </summary>
        private Dictionary<string, Sprite> mMap;
        public List<Sprite> Images = new List<Sprite>();

        public Dictionary<string, Sprite> Map
        {
            get
            {
                if (this.mMap == null)
                {
                    this.SetMap();
                }
                return this.mMap;
            }
        }

        /// <summary>
        /// Returns null for a name that is not in the map.
        /// </summary>
        public Sprite Get(string Char)
        {
            if (this.Map.ContainsKey(Char))
            {
                return this.Map[Char];
            }
            return null;
        }

        /// <summary>
        /// Rebuilds the map from scratch. Null entries are skipped, and a later sprite with the
        /// same name overwrites an earlier one.
        /// </summary>
        public void SetMap()
        {
            this.mMap = new Dictionary<string, Sprite>();
            for (int i = 0; i < this.Images.Count; i++)
            {
                if (this.Images[i] != null)
                {
                    this.mMap[this.Images[i].name] = this.Images[i];
                }
            }
        }
    }
}
