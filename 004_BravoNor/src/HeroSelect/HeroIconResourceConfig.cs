/*
 * A ScriptableObject that maps hero ids to small icon sprites. The map is built from a serialized
 * list on first use. It also holds the sprite for the create-deck entry.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.HeroSelect
{
    public class HeroIconResourceConfig : ScriptableObject
    {
        private Dictionary<string, Sprite> SpriteMap;

        public List<IconPaths> Icons;
        public Sprite CreateDeckIcon;

        public Sprite this[string id]
        {
            get
            {   
                // The map is built once, on the first lookup. Later edits to Icons are not
                // reflected in it.
                if (SpriteMap == null)
                {
                    SpriteMap = new Dictionary<string, Sprite>();
                    for (int i = 0; i < Icons.Count; ++i)
                    {
                        IconPaths paths = Icons[i];
                        // When an id appears more than once, the first entry wins.
                        if(SpriteMap.ContainsKey(paths.Id)) continue;
                            
                        SpriteMap.Add(paths.Id, paths.HeroIcon);
                    }
                }
                // An id missing from the map throws KeyNotFoundException.
                return SpriteMap[id];
            }
        }

        public Sprite GetCreateDeckIcon()
        {
            return this.CreateDeckIcon;
        }

        [System.Serializable]
        public class IconPaths
        {
            public string Id;
            public Sprite HeroIcon;
        }
    }
}
