using BravoNor.Engine.Records;

namespace BravoNor.Engine.Effects
{
    /// <summary>
    /// Starts the fight in the lane TargetId: every fighter there attacks.
    /// </summary>
    public class LaneCombatStartEffect : NonBlockingEffect, MessageEffect
    {
        public Record ToRecord(InstanceManager instances)
        {
            LaneCombatStartRecord record = instances.Acquire<LaneCombatStartRecord>(true);
            record.LaneId = TargetId;
            return record;
        }
    }
}
