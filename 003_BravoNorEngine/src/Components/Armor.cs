/*
 * Holds an entity's armor as a ModifiableInt, whose final value ModifiableIntCalculator derives
 * from the base value and its modifiers.
 */
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Utilities;

namespace BravoNor.Engine.Components
{
    public class Armor : Component, Poolable, DeepCopyable
    {
        public ModifiableInt ArmorAmount = new ModifiableInt();

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            // Zeroing the base and handing the modifiers back to the pool lets a reused instance
            // start with no armor.
            ArmorAmount.BaseValue = 0;
            ArmorAmount.ReturnModifiersToPool(instanceManager);
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            ArmorAmount.DeepCopyFrom(((Armor)source).ArmorAmount, instanceManager);
        }

        public int CalculateArmor()
        {
            // The result is computed on each call from the current base and modifiers, not cached.
            return ModifiableIntCalculator.CalculateValue(ArmorAmount);
        }
    }
}
