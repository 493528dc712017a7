using BravoNor.Engine.Components;

namespace BravoNor.Core.Data
{
    /// <summary>
    /// Reports whether the player played the suggested card into the suggested lane.
    /// </summary>
    public class SuggestedActionTelemetryConfig : GameEventConfig
    {
        public int EventId;
        public int CardGuid;
        public LaneType LaneType;
        public LaneOrder LaneOrder;
    }
}
