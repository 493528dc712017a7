/*
 * Asset holding an ordered, serialized list of pack assets.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Common
{
    public class PackListAsset : ScriptableObject
    {
        public List<PackAsset> Packs;
    }
}
