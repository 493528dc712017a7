using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;
using BravoNor.Engine.Utilities;

namespace BravoNor.Core.Systems
{
    /// <summary>
    /// At turn end, takes away what lasts only until then: end-of-turn buffs of attack, health
    /// and sun cost, end-of-turn grants of abilities, and the marks of abilities that fire once
    /// per turn. A card left at 0 health by a lost health buff is destroyed.
    /// </summary>
    public class EndOfTurnExpirySystem : EffectSystem
    {
        /// <summary>
        /// A single matcher serves all three buff kinds on every entity.
        /// </summary>
        private readonly IntModifierMatcher EndOfTurnMatcher = new ExpiredIntModifierMatcher();

        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public History History { private get; set; }

        [Inject]
        public EffectCollection Effects { private get; set; }

        [Inject]
        public AttackBuffRemover AttackBuffRemover { private get; set; }

        [Inject]
        public HealthBuffRemover HealthBuffRemover { private get; set; }

        [Inject]
        public SunCostBuffRemover SunCostBuffRemover { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<TurnEndEffect>(ProcessEffect);
        }

        public void ProcessEffect(TurnEndEffect effect)
        {
            // This loops over a copy, so any change to the model's entities during the loop cannot
            // disturb the iteration.
            foreach (Entity entity in new List<Entity>(Model.GetAllEntities()))
            {
                AttackBuffRemover.RemoveBuffsAndRecordInHistory(entity, EndOfTurnMatcher);
                HealthBuffRemover.RemoveBuffsAndRecordInHistory(entity, EndOfTurnMatcher);
                SunCostBuffRemover.RemoveBuffsAndRecordInHistory(entity, EndOfTurnMatcher);
                RemoveEndOfTurnGrants(entity);
                entity.RemoveComponent<TriggeredThisTurn>();
                // Health is checked only after the health buffs are gone, so a card kept alive by
                // an end-of-turn health buff is caught here.
                DestroyIfNoHealthLeft(entity);
            }
        }

        private void RemoveEndOfTurnGrants(Entity entity)
        {
            // The list comes from the pool and goes back at the end, so no reference to it may be
            // kept.
            PoolableList<Component> abilities = entity.GetComponents<GrantableAbility>();
            foreach (Component component in abilities)
            {
                GrantableAbility ability = (GrantableAbility)component;
                // Only abilities with an end-of-turn counter change and are recorded. Counters of
                // other durations stay.
                if (ability.Counters.Durations.Contains(EffectDuration.EndOfTurn))
                {
                    ability.RemoveAllCountersForDuration(EffectDuration.EndOfTurn);
                    AbilityRemovedRecord record = History.AddRecord<AbilityRemovedRecord>();
                    record.SetValue(RecordKey.TargetId, entity.Id);
                    record.SetValue(RecordKey.BuffDuration, EffectDuration.EndOfTurn);
                }
            }
            Instances.Return(abilities);
        }

        private void DestroyIfNoHealthLeft(Entity entity)
        {
            Health health = entity.GetComponent<Health>();
            LaneElement element = entity.GetComponent<LaneElement>();
            // A card is destroyed only when it is in a lane, at or below the floor, and not
            // already marked for death. The last check keeps a second destroy effect from being
            // queued.
            if (health == null || element == null || element.LaneIds.Count == 0 ||
                health.CalculateHealth() > Health.HEALTH_FLOOR || entity.HasComponent<MarkedForDeath>())
            {
                return;
            }

            DestroyCardEffect destroy = Instances.Acquire<DestroyCardEffect>();
            destroy.TargetId = entity.Id;
            // The destruction runs after the current group, not inside the turn-end processing.
            Effects.AddAfterCurrentGroup(destroy);
        }
    }
}
