using BravoNor.Engine.Records;

namespace BravoNor.Engine.Effects
{
    /// <summary>
    /// Ends the fight in the lane TargetId.
    /// </summary>
    public class LaneCombatEndEffect : NonBlockingEffect, MessageEffect
    {
        public Record ToRecord(InstanceManager instances)
        {
            LaneCombatEndRecord record = instances.Acquire<LaneCombatEndRecord>(true);
            record.LaneId = TargetId;
            return record;
        }
    }
}
