/*
 * Asset that holds tag-to-text pairs as a serialized list, hidden from the default inspector.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Utilities
{
    public class InlineTextTagMap : ScriptableObject
    {
        [HideInInspector]
        public List<InlineTextTagMapEntry> Mappings;
    }

    [System.Serializable]
    public class InlineTextTagMapEntry
    {
        public string Tag;
        public string Text;
    }
}
