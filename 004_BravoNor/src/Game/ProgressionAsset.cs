/*
 * Inspector asset for a progression, flattened by ToConfig into a ProgressionConfig of node ids,
 * representation type names, hero id, next progression name, map prefab name and title key.
 */
using System.Collections.Generic;
using Assets.Scripts.Utilities;
using BravoNor.Utilities;
using BravoNor.Core.Data;


using UnityEngine;

namespace BravoNor.Game
{
    #region ScriptableObject to work with inspector

    /// <summary>
    /// Serializable wrapper holding one node id per list entry.
    /// </summary>
    [System.Serializable]
    public class NodeEntry
    {
        public string NodeId;
    }

    public class ProgressionAsset : ScriptableObject, ProgressionDataConverter
    {
        public int Id = -1;
        public string TitleKey = string.Empty;
        public List<NodeEntry> Nodes = new List<NodeEntry>();
        public List<RepresentationEntry> Representations = new List<RepresentationEntry>();
        public ProgressionAsset NextProgression;
        [ReferenceToPrefab]
        public string MapPrefabName = string.Empty;

        public ProgressionConfig ToConfig()
        {
            var result = new ProgressionConfig();
            foreach (var node in Nodes)
            {
                result.NodeIds.Add(node.NodeId);
            }
            foreach (var representation in Representations)
            {
                result.RepresentationTypes.Add(representation.Type.ToString());
                // Each non-empty representation Id overwrites HeroId, so the last one wins; with
                // none, HeroId keeps the config's default.
                if (!string.IsNullOrEmpty(representation.Id))
                {
                    result.HeroId = representation.Id;
                }
            }
            result.Id = Id;
            // Only the linked asset's name is stored, or an empty string when no next progression
            // is set.
            result.NextProgression = NextProgression != null ? NextProgression.name : string.Empty;
            result.MapPrefabName = MapPrefabName;
            result.TitleKey = TitleKey;
            return result;
        }

    }

    #endregion
}
