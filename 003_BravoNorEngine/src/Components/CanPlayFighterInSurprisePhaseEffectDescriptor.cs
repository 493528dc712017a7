/*
 * Data-free descriptor that yields a pooled CanPlayFighterInSurprisePhaseEffect; reset and copy
 * are empty because there is no state to clear or copy.
 */
using BravoNor.Engine.Effects;

namespace BravoNor.Engine.Components
{
    public class CanPlayFighterInSurprisePhaseEffectDescriptor : EffectDescriptor, Component, Poolable, DeepCopyable
    {
        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
        }

        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            return instances.Acquire<CanPlayFighterInSurprisePhaseEffect>();
        }

    }
}
