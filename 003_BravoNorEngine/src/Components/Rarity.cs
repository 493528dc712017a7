/*
 * Holds one RarityValue, an enum copied by value; reset sets R1 and deep copy takes the source's
 * value.
 */
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    public class Rarity : Component
    {
        public RarityValue Value;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            Value = RarityValue.R1;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            Value = ( (Rarity) source ).Value;
        }
    }
}
