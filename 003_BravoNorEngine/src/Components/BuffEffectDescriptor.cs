using System.Globalization;
using BravoNor.Engine.Effects;

namespace BravoNor.Engine.Components
{
    /// <summary>
    /// Removable attack/health buff; the buff and its removal share a GroupId taken from the
    /// effect entity.
    /// </summary>
    public class BuffEffectDescriptor : RemovableEffectDescriptor, EffectDescriptor, Component, Poolable, DeepCopyable
    {
        public int AttackAmount;
        public int HealthAmount;
        public EffectDuration BuffDuration;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            AttackAmount = 0;
            HealthAmount = 0;
            // The duration resets to Permanent, so a pooled descriptor never brings an old
            // duration into its next use.
            BuffDuration = EffectDuration.Permanent;
        }

        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            var effect = instances.Acquire<BuffEffect>();
            effect.AttackAmount = AttackAmount;
            effect.HealthAmount = HealthAmount;
            // GroupId is the effect entity's id in invariant culture, so entity 42 gives "42".
            // ToRemovalEffect must build the same string for the removal to match.
            effect.GroupId = effectEntity.Id.ToString(CultureInfo.InvariantCulture);
            effect.BuffDuration = BuffDuration;
            return effect;
        }

        public Effect ToRemovalEffect(InstanceManager instances, Entity effectEntity)
        {
            var effect = instances.Acquire<RemoveBuffEffect>();
            effect.GroupId = effectEntity.Id.ToString(CultureInfo.InvariantCulture);
            return effect;
        }

        /// <summary>
        /// Copies exactly the three buff fields.
        /// </summary>
        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            AttackAmount = ((BuffEffectDescriptor)source).AttackAmount;
            HealthAmount = ((BuffEffectDescriptor)source).HealthAmount;
            BuffDuration = ((BuffEffectDescriptor)source).BuffDuration;
        }
    }
}
