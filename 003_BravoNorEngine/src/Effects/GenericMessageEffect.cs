/*
 * A non-blocking effect whose record type is chosen at run time instead of being fixed by its
 * class.
 */
using System;

namespace BravoNor.Engine.Effects
{
    public class GenericMessageEffect : NonBlockingEffect, MessageEffect
    {
        public Type RecordType;

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool(instanceManager);
            RecordType = null;
        }

        public override void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            var sourceAs = (GenericMessageEffect)source;
            RecordType = sourceAs.RecordType;
            base.DeepCopyFrom(source, instanceManager);
        }

        /// <summary>
        /// RecordType must name a Record type. The pooled instance is cast to Record, so any other
        /// type makes the cast throw.
        /// </summary>
        public Record ToRecord(InstanceManager instanceManager)
        {
            return (Record)instanceManager.Acquire(RecordType, true);
        }
    }
}
