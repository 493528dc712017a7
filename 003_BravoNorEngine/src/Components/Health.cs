using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Utilities;

namespace BravoNor.Engine.Components
{
    // Component for card's health, or the player's hand limit. Uses absolute value since the game currently never has negative modifiers to health or hand limit.
    public class Health : Component
    {
        public const int HEALTH_FLOOR = 0;

        /// <summary>
        /// The base value together with modifiers makes up the maximum; damage is tracked apart so
        /// healing and buffs stay independent.
        /// </summary>
        public ModifiableInt MaxHealth = new ModifiableInt();
        public int CurrentDamage;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            // The modifiers are owned and pooled, so they are handed back along with clearing the
            // base value.
            MaxHealth.BaseValue = 0;
            MaxHealth.ReturnModifiersToPool( instanceManager );
            CurrentDamage = 0;
        }

        /// <summary>
        /// Damage only accumulates here and no floor is applied, so CalculateHealth can go below
        /// HEALTH_FLOOR.
        /// </summary>
        public void TakeDamage(int damageAmount)
        {
            CurrentDamage += damageAmount;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            CurrentDamage = ( (Health) source ).CurrentDamage;
            MaxHealth.DeepCopyFrom( ((Health) source).MaxHealth, instanceManager );
        }

        /// <summary>
        /// Computed maximum minus damage taken; for example a maximum of 5 with 7 damage gives -2.
        /// </summary>
        public int CalculateHealth()
        {
            return ModifiableIntCalculator.CalculateValue( MaxHealth ) - CurrentDamage;
        }
    }
}
