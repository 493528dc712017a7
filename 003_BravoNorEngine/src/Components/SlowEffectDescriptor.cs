/*
 * Field-less descriptor whose ToEffect just acquires a SlowEffect from the InstanceManager.
 */
using BravoNor.Engine.Effects;
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    public class SlowEffectDescriptor : MarkerComponent, EffectDescriptor
    {
        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            return instances.Acquire<SlowEffect>();
        }
    }
}
