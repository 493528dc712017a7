using System;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    /// <summary>
    /// Heals damage already taken; health never rises above its maximum.
    /// </summary>
    public class HealSystem : EffectSystem
    {
        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public History History { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<HealEffect>(ProcessEffect);
        }

        /// <summary>
        /// The record holds the amount actually healed.
        /// </summary>
        public void ProcessEffect(HealEffect effect)
        {
            Health health = Model.GetComponentByEntityId<Health>(effect.TargetId);
            if (health == null)
            {
                return;
            }

            // The heal is clamped to between 0 and the damage taken. For example, healing 5 with 3
            // damage heals 3 and leaves 0 damage, and a heal of -2 heals 0.
            int healed = Math.Min(Math.Max(0, effect.HealAmount), health.CurrentDamage);
            health.CurrentDamage -= healed;

            // A record is written even when nothing was healed.
            HealRecord record = History.AddRecord<HealRecord>();
            record.SetDefaultIdsFromEffect(effect);
            record.EffectGroupId = effect.EffectGroupId;
            record.HealAmount = healed;
        }
    }
}
