/*
 * Records the data for creating a lane: turn number, lane index, lane type and asset id, reset on
 * pooling and copied field by field.
 */
namespace BravoNor.Engine.Components
{
    public class CreateLane : Component, Poolable, DeepCopyable
    {
        public int TurnNumber;
        public int LaneIndex;
        public LaneType LaneType;
        public string AssetId;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            TurnNumber = 0;
            LaneIndex = 0;
            // Highground is the reset lane type, so a pooled instance looks the same as one set to
            // Highground.
            LaneType = LaneType.Highground;
            // AssetId resets to an empty string, not null, unlike the subset strings of the
            // descriptor components.
            AssetId = string.Empty;
        }
    
        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            TurnNumber = ((CreateLane)source).TurnNumber;
            LaneIndex = ((CreateLane)source).LaneIndex;
            LaneType = ((CreateLane)source).LaneType;
            AssetId = ((CreateLane)source).AssetId;
        }
    }
}
