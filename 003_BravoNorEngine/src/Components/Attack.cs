/*
 * Holds an entity's attack as a ModifiableInt; CalculateAttack asks ModifiableIntCalculator for
 * the value derived from base and modifiers.
 */
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Utilities;

namespace BravoNor.Engine.Components
{
    public class Attack : Component, Poolable, DeepCopyable
    {
        public const int ATTACK_FLOOR = 0;

        public ModifiableInt AttackValue = new ModifiableInt();

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            // Base goes to zero and the modifiers go back to the pool, so a reused component
            // starts with no attack.
            AttackValue.BaseValue = 0;
            AttackValue.ReturnModifiersToPool(instanceManager);
        }

        public void DeepCopyFrom(object sourceComponent, InstanceManager instanceManager)
        {
            // Delegates to ModifiableInt's own DeepCopyFrom, passing the instance manager along.
            AttackValue.DeepCopyFrom(((Attack)sourceComponent).AttackValue, instanceManager);
        }

        public int CalculateAttack()
        {
            return ModifiableIntCalculator.CalculateValue(AttackValue);
        }
    }
}
