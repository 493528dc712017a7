/*
 * Data-free descriptor whose ToEffect simply acquires an ExtraAttackEffect from the
 * InstanceManager, setting no fields.
 */
using BravoNor.Engine.Effects;
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    public class ExtraAttackEffectDescriptor : MarkerComponent, EffectDescriptor
    {
        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            return instances.Acquire<ExtraAttackEffect>();
        }
    }
}
