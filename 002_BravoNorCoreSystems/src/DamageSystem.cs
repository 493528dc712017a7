using System;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    /// <summary>
    /// Deals damage to a card or hero and starts the death of a card it kills. Runs after the
    /// redirector, which cancels damage it takes over.
    /// </summary>
    public class DamageSystem : EffectSystem
    {
        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public History History { private get; set; }

        [Inject]
        public EffectCollection Effects { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<DamageEffect>(ProcessEffect);
            router.RegisterForEffect<RedirectedDamageEffect>(ProcessEffect);
        }

        /// <summary>
        /// Damage immunity stops the hit; armor takes its value off the amount; an active MinHealth
        /// keeps the target at 1 or more. A card at 0 health, or hurt at all by a deadly source,
        /// is marked for death once, and a frenzied attacker that kills attacks again.
        /// </summary>
        public void ProcessEffect(DamageEffect effect)
        {
            Entity target = Model.GetEntityById(effect.TargetId);
            Health health = target == null ? null : target.GetComponent<Health>();
            if (health == null)
            {
                return;
            }

            if (target.HasGrantableAbility<DamageImmunity>())
            {
                NullDamageRecord nullRecord = History.AddRecord<NullDamageRecord>();
                nullRecord.SetDefaultIdsFromEffect(effect);
                nullRecord.LaneId = effect.LaneId;
                return;
            }

            int amount = Math.Max(0, effect.DamageAmount - GetArmor(target));
            if (target.HasGrantableAbility<MinHealth>() && health.CalculateHealth() - amount < 1)
            {
                amount = Math.Max(0, health.CalculateHealth() - 1);
                MinHealthBlockRecord block = History.AddRecord<MinHealthBlockRecord>();
                block.SetDefaultIdsFromEffect(effect);
                block.BlockerIds.Add(target.Id);
            }

            health.TakeDamage(amount);
            DamageRecorder.RecordDamage(History, effect, amount, health.CalculateHealth());

            if (!target.HasComponent<Player>() && amount > 0)
            {
                HandleCardHurt(effect, target, health);
            }
        }

        private void HandleCardHurt(DamageEffect effect, Entity target, Health health)
        {
            Entity source = Model.GetEntityById(effect.SourceId);
            bool isLethal = health.CalculateHealth() <= Health.HEALTH_FLOOR;
            if (!isLethal && source != null && source.HasGrantableAbility<Deadly>())
            {
                isLethal = true;
                DeadlyDamageRecord deadly = History.AddRecord<DeadlyDamageRecord>();
                deadly.SetValue(RecordKey.TargetId, target.Id);
                deadly.SetValue(RecordKey.SourceId, effect.SourceId);
            }

            if (!isLethal || target.HasComponent<MarkedForDeath>())
            {
                return;
            }

            target.GetOrAddComponent<LethalDamageList>().PotentialKillers.Add(effect.SourceId);
            target.AddComponent<MarkedForDeath>();
            DiscardFromPlayEffect discard = Instances.Acquire<DiscardFromPlayEffect>();
            discard.TargetId = target.Id;
            discard.SourceId = effect.SourceId;
            Effects.AddAfterCurrentGroup(discard);

            // A lane attack carries its lane: the attacker's combat history keeps the kill, and a
            // frenzied attacker that kills gets a bonus attack.
            if (effect.LaneId == -1 || source == null)
            {
                return;
            }

            LaneCombatHistory combatHistory = source.GetOrAddComponent<LaneCombatHistory>();
            combatHistory.KilledACard = true;
            combatHistory.PotentialVictims.Add(target.Id);
            if (source.HasGrantableAbility<Frenzy>())
            {
                ExtraAttackEffect extraAttack = Instances.Acquire<ExtraAttackEffect>();
                extraAttack.TargetId = source.Id;
                extraAttack.SourceId = source.Id;
                Effects.AddAfterCurrentGroup(extraAttack);
            }
        }

        private static int GetArmor(Entity target)
        {
            Armor armor = target.GetComponent<Armor>();
            return armor == null ? 0 : Math.Max(0, armor.CalculateArmor());
        }
    }
}
