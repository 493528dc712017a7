/*
 * Effect carrying the turn count, which is 0 when new or pooled. ToRecord passes it on in a
 * TurnStartRecord.
 */
using BravoNor.Engine.Records;

namespace BravoNor.Engine.Effects
{
    public class TurnStartEffect : NonBlockingEffect, MessageEffect
    {
        public int TurnCount = 0;

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool(instanceManager);
            TurnCount = 0;
        }

        public override void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            base.DeepCopyFrom(source, instanceManager);
            TurnCount = ((TurnStartEffect)source).TurnCount;
        }

        public Record ToRecord(InstanceManager instances)
        {
            // The record comes from the pool with injection; only TurnCount is copied onto it.
            TurnStartRecord record = instances.Acquire<TurnStartRecord>(useInjection: true);
            record.TurnCount = TurnCount;
            return record;
        }
    }
}
