/*
 * Data-free descriptor: ToEffect acquires a MoveCardToLanesEffect from the InstanceManager and
 * returns it without setting anything.
 */
using BravoNor.Engine.Effects;
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    public class MoveCardToLanesEffectDescriptor : MarkerComponent, EffectDescriptor
    {
        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            return instances.Acquire<MoveCardToLanesEffect>();
        }
    }
}
