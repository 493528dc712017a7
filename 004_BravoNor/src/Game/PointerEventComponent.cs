/*
 * Inspector data for a pointer game event, converted by ToGameEventConfig into the
 * PointerEventConfig that PointerAnimation reads. Position is split into X, Y and Z, and Rotation
 * becomes R; the node id is not used.
 */
using BravoNor.Core.Data;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.Game
{
    [AddComponentMenu("Game Event - Pointer")]
    public class PointerEventComponent : GameEventDataComponent
    {
        public GameEventTriggerConfig TriggerConfig = new GameEventTriggerConfig();
        public GameEventDismissConfig DismissConfig = new GameEventDismissConfig();
        /// <summary>
        /// Prefab path passed to ResourceInstantiator for each pointer.
        /// </summary>
        public string AssetPath = "Prefabs/UI/Game/Arrow_small";
        public PointerPositionType PointerType;
        public int PointedCardGuid;
        public Vector3 Position;
        public float Rotation;
        /// <summary>
        /// Distance between pointer and target before the offset is rotated by R.
        /// </summary>
        public float DistanceFromTarget = 2f;

        public override GameEventConfig ToGameEventConfig(string nodeId)
        {
            var config = new PointerEventConfig
            {
                X = Position.x,
                Y = Position.y,
                Z = Position.z,
                R = Rotation,
                AssetPath = AssetPath,
                PointerPositionType = PointerType,
                PointedCardGuid = PointedCardGuid,
                DistanceFromTarget = DistanceFromTarget
            };
            config.TriggerConfig = TriggerConfig;
            config.DismissConfig = DismissConfig;
            return config;
        }

        /// <summary>
        /// Emits no localized strings.
        /// </summary>
        public override void GenerateLocalizedStrings(LocalizedStringWriter writer, string nodeId)
        {
        }
    }
}
