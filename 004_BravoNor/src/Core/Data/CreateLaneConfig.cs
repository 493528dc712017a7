using BravoNor.Engine.Components;

namespace BravoNor.Core.Data
{
    /// <summary>
    /// Creates a lane of a type during a match (scripted boards).
    /// </summary>
    public class CreateLaneConfig : GameEventConfig
    {
        public int LaneIndex;
        public LaneType LaneType;
        public int TurnNumber;
        public string AssetId;
    }
}
