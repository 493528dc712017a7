/*
 * Effect for the start of the superblock phase. It holds a drawn card id and a hand id, both -1
 * when unset, and turns itself into a record.
 */
using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Engine.Effects
{
    public class SuperblockPhaseStartEffect : NonBlockingEffect, MessageEffect
    {
        public int DrawnCardId = -1;
        public int HandId = -1;
        
        public Record ToRecord(InstanceManager instances)
        {
            // Acquired without injection. The record takes the inherited TargetId, the drawn card
            // as CardId, and the HandId.
            var record = instances.Acquire<PlaySuperblockPhaseStartRecord>(false);
            record.TargetId = TargetId;
            record.CardId = DrawnCardId;
            record.HandId = HandId;
            return record;
        }
        
        public override void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            base.DeepCopyFrom(source, instanceManager);
            DrawnCardId = ((SuperblockPhaseStartEffect)source).DrawnCardId;
            HandId = ((SuperblockPhaseStartEffect)source).HandId;
        }

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool(instanceManager);
            DrawnCardId = -1;
            HandId = -1;
        }
    }
}
