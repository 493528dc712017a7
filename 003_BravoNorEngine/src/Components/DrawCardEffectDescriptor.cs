/*
 * Carries a draw count and turns it into a DrawCardAbilityEffect: ToEffect acquires that effect
 * from the InstanceManager and copies DrawAmount onto it.
 */
using BravoNor.Engine.Effects;
using BravoNor.Engine.Utilities;

namespace BravoNor.Engine.Components
{
    public class DrawCardEffectDescriptor : EffectDescriptor
    {
        public int DrawAmount;

        /// <summary>
        /// Zero matches the field's default, so a reused descriptor starts like a new one.
        /// </summary>
        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            DrawAmount = 0;
        }

        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            DrawCardAbilityEffect retvalEffect = instances.Acquire<DrawCardAbilityEffect>();
            retvalEffect.DrawAmount = DrawAmount;
            return retvalEffect;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            DrawAmount = ( (DrawCardEffectDescriptor) source ).DrawAmount;
        }
    }
}
