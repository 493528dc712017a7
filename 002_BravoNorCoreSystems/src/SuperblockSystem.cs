using System.Collections.Generic;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    /// <summary>
    /// A hero's super-block: attacks on a hero charge its block meter by a roll on its
    /// SuperBlockTable; with the meter full the hero blocks the attack instead, draws the top card
    /// of its superpower pool and gets a superblock phase in which to play that card for free or
    /// keep it. Runs before DamageSystem, since a block cancels the damage.
    /// </summary>
    public class SuperblockSystem : EffectSystem
    {
        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public History History { private get; set; }

        [Inject]
        public EffectCollection Effects { private get; set; }

        [Inject]
        public HandModifier HandModifier { private get; set; }

        [Inject]
        public MtRandom Rng { private get; set; }

        /// <summary>
        /// The superblock phase that waits for the hero's player; null when none waits.
        /// </summary>
        private SuperblockPhaseBlockingEffect PendingPhase;

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<DamageEffect>(ProcessEffect);
            router.RegisterForEffect<SuperblockPhaseBlockingEffect>(ProcessEffect);
            router.RegisterForEffect<PlaySuperblockCardEffect>(ProcessEffect);
        }

        /// <summary>
        /// Only damage from a lane attack counts, and a truestrike attacker's damage does not
        /// charge the meter.
        /// </summary>
        public void ProcessEffect(DamageEffect effect)
        {
            Entity hero = Model.GetEntityById(effect.TargetId);
            SuperBlocker blocker = hero == null ? null : hero.GetComponent<SuperBlocker>();
            if (blocker == null || !hero.HasComponent<Player>() || effect.LaneId == -1 || effect.DamageAmount <= 0)
            {
                return;
            }

            if (blocker.MeterMax > 0 && blocker.MeterValue >= blocker.MeterMax)
            {
                Block(effect, hero, blocker);
                return;
            }

            Entity source = Model.GetEntityById(effect.SourceId);
            int charge = RollCharge(blocker.SuperBlockTable);
            if (charge > 0 && (source == null || !source.HasGrantableAbility<Truestrike>()))
            {
                ChargeBlockMeterEffect chargeEffect = Instances.Acquire<ChargeBlockMeterEffect>();
                chargeEffect.TargetId = hero.Id;
                chargeEffect.SourceId = effect.SourceId;
                chargeEffect.ChargeAmount = charge;
                Effects.AddToCurrentGroup(chargeEffect);
            }
        }

        public void ProcessEffect(SuperblockPhaseBlockingEffect effect)
        {
            PendingPhase = effect;
        }

        /// <summary>
        /// The target card leaves the hand without cost; its play abilities fire from this effect,
        /// and the waiting superblock phase ends.
        /// </summary>
        public void ProcessEffect(PlaySuperblockCardEffect effect)
        {
            Entity card = Model.GetEntityById(effect.TargetId);
            if (card == null)
            {
                return;
            }

            PlaySuperblockRecord record = History.AddRecord<PlaySuperblockRecord>();
            record.CardId = card.Id;
            record.HandId = HandModifier.RemoveCard(card);

            if (PendingPhase != null)
            {
                PendingPhase.Resolve();
                PendingPhase = null;
            }
        }

        private void Block(DamageEffect effect, Entity hero, SuperBlocker blocker)
        {
            effect.Cancel();
            blocker.MeterValue = SuperBlocker.MIN_VALUE;

            BlockRecord block = History.AddRecord<BlockRecord>();
            block.SetDefaultIdsFromEffect(effect);
            block.DamageAmount = effect.DamageAmount;
            block.LaneId = effect.LaneId;
            block.WillKillHero = effect.WillKillHero;

            int cardId = DrawSuperpower(hero);
            Entity hand = PlayerUtils.GetHandEntityFromPlayer(hero, Model);
            SuperblockPhaseStartEffect start = Instances.Acquire<SuperblockPhaseStartEffect>();
            start.TargetId = hero.Id;
            start.DrawnCardId = cardId;
            start.HandId = hand == null ? -1 : hand.Id;
            SuperblockPhaseBlockingEffect phase = Instances.Acquire<SuperblockPhaseBlockingEffect>();
            phase.TargetId = hero.Id;
            phase.DrawnCardId = cardId;
            SuperblockPhaseEndEffect end = Instances.Acquire<SuperblockPhaseEndEffect>();
            end.TargetId = hero.Id;
            Effects.AddAfterCurrentGroup(start, phase, end);
        }

        /// <summary>
        /// -1 when the hero has no pool, no card left in it or no hand.
        /// </summary>
        private int DrawSuperpower(Entity hero)
        {
            SuperpowerPoolAssociation association = hero.GetComponent<SuperpowerPoolAssociation>();
            OrderedCardPool pool = association == null
                ? null
                : Model.GetComponentByEntityId<OrderedCardPool>(association.SuperpowerPoolEntityId);
            Entity hand = PlayerUtils.GetHandEntityFromPlayer(hero, Model);
            Entity card = pool == null ? null : Model.GetEntityById(pool.GetNextCard());
            if (card == null || hand == null)
            {
                return -1;
            }

            pool.CardIds.Remove(card.Id);
            HandModifier.AddCard(hand, card);

            DrawCardFromSuperpowerPoolRecord record = History.AddRecord<DrawCardFromSuperpowerPoolRecord>();
            record.CardId = card.Id;
            record.PoolId = association.SuperpowerPoolEntityId;
            record.HandId = hand.Id;
            record.PlayerId = hero.Id;
            record.IsBlock = true;
            return card.Id;
        }

        /// <summary>
        /// Picks an entry with chance in proportion to its weight; 0 with no table or no weight.
        /// </summary>
        private int RollCharge(SuperBlockTable table)
        {
            List<SuperBlockTableEntry> entries = table == null ? null : table.TableEntries;
            int totalWeight = 0;
            if (entries != null)
            {
                foreach (SuperBlockTableEntry entry in entries)
                {
                    totalWeight += entry.RngWeight;
                }
            }
            if (totalWeight <= 0)
            {
                return 0;
            }

            int roll = Rng.Next(totalWeight);
            foreach (SuperBlockTableEntry entry in entries)
            {
                roll -= entry.RngWeight;
                if (roll < 0)
                {
                    return entry.ChargeAmount;
                }
            }
            return 0;
        }
    }
}
