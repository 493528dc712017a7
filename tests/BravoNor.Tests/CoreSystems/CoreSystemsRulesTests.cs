using System.Linq;
using BravoNor.Core.Systems;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;
using BravoNor.Engine.Records;
using Xunit;

namespace BravoNor.Tests.CoreSystems
{
    /// <summary>
    /// Rules of single systems on the small CoreTestGame match, with effects sent straight to the
    /// router or queue.
    /// </summary>
    public class CoreSystemsRulesTests
    {
        [Fact]
        public void SameSeedAndCallCountGiveTheSameNextNumbers()
        {
            // 700 calls move the generator far from its seed. Replay has to continue from there,
            // not restart.
            var first = new MtRandom(20261214);
            for (int i = 0; i < 700; i++)
            {
                first.Next(10);
            }

            // Unseeded, so all its state comes from SetFromSeedAndCallCount.
            var replay = new MtRandom();
            replay.SetFromSeedAndCallCount(first.GetSeed(), first.GetCallCount());
            // Computed first, so `first` also moves on by 20 calls before the comparison.
            int[] expected = Enumerable.Range(0, 20).Select(i => first.Next(1000)).ToArray();
            int[] actual = Enumerable.Range(0, 20).Select(i => replay.Next(1000)).ToArray();

            Assert.Equal(expected, actual);
            // Each element is the first draw of a fresh seed-1 generator. The array is one value
            // repeated and only has to differ from the replayed run.
            Assert.NotEqual(expected, Enumerable.Range(0, 20).Select(i => new MtRandom(1).Next(1000)).ToArray());
        }

        [Fact]
        public void ATurnQueuesItsPhasesAndTheNextTurn()
        {
            var game = new CoreTestGame();
            // A Slowed entity in the model is what puts UnslowEffect into the expected turn.
            game.Model.CreateEntity().AddComponent<Slowed>();
            game.AddSystem<TurnSystem>();

            game.Router.ProcessEffect(game.Instances.Acquire<StartGameEffect>());
            // ShiftAll empties the queue without processing it, so this is the whole queued turn
            // in order.
            var queued = game.ShiftAll();

            Assert.Equal(new[]
            {
                typeof(TurnStartEffect), typeof(UnslowEffect), typeof(TurnStartCompleteEffect),
                typeof(DrawCardEffect), typeof(DrawCardEffect),
                typeof(ZombieMainPhaseStartEffect), typeof(BlockingEffect), typeof(PlayerPhaseEndEffect),
                typeof(PlantMainPhaseStartEffect), typeof(BlockingEffect), typeof(PlayerPhaseEndEffect),
                typeof(SurprisePhaseStartEffect), typeof(SurprisePhaseBlockingEffect), typeof(PlayerPhaseEndEffect),
                typeof(RevealPhaseStartEffect), typeof(RevealPhaseEndEffect),
                typeof(CombatPhaseStartEffect), typeof(CombatPhaseEndEffect), typeof(TurnEndEffect),
            }, queued.Select(effect => effect.GetType()));
            Assert.Equal(1, ((TurnStartEffect)queued[0]).TurnCount);
            // Indices 6 and 9 are the two main-phase BlockingEffects; the zombie phase comes
            // first.
            Assert.Equal(game.Zombies.Id, queued[6].TargetId);
            Assert.Equal(game.Plants.Id, queued[9].TargetId);
        }

        [Fact]
        public void ATriggerMakesItsEffectEntitysEffectsAndQueuesThemFramed()
        {
            var game = new CoreTestGame();
            Entity card = game.Model.CreateEntity();
            Entity effectEntity = game.Model.CreateEntity();
            effectEntity.AddComponent<EffectEntity>().SourceId = card.Id;
            effectEntity.AddComponent<DamageTrigger>();
            effectEntity.AddComponent<TriggerTargetFilter>().Query = new SelfQuery();
            effectEntity.AddComponent<HealEffectDescriptor>().HealAmount = 2;

            // The finder is set up by hand: this system only reacts to DamageEffects hitting
            // entities whose effect entity carries DamageTrigger.
            var system = game.AddSystem<TriggeredEffectSystem<DamageEffect>>();
            system.Finder = game.Get<EffectEntityFinder>();
            system.Finder.TriggerType = typeof(DamageTrigger);
            game.AddSystem<TriggeredEffectQueuingSystem>();

            var otherDamage = game.Instances.Acquire<DamageEffect>();
            otherDamage.TargetId = game.Plants.Id;
            // Damage to the plant hero does not pass the SelfQuery trigger filter, so nothing is
            // collected.
            game.Router.ProcessEffect(otherDamage);
            Assert.Empty(game.Get<TriggeredEffectCollection>().GetTriggeredEffects());

            var damage = game.Instances.Acquire<DamageEffect>();
            damage.TargetId = card.Id;
            // Queued as a group before routing, so the triggered effects are framed behind it in
            // the same queue.
            game.Effects.AddGroup(damage);
            game.Router.ProcessEffect(damage);
            var queued = game.ShiftAll();

            Assert.Equal(new[] { typeof(DamageEffect), typeof(TriggeredAbilityStartEffect), typeof(HealEffect), typeof(TriggeredAbilityEndEffect) },
                queued.Select(effect => effect.GetType()));
            var heal = (HealEffect)queued[2];
            Assert.Equal(2, heal.HealAmount);
            // SelfQuery aims the heal at the damaged card. The source comes from
            // EffectEntity.SourceId.
            Assert.Equal(card.Id, heal.TargetId);
            Assert.Equal(card.Id, heal.SourceId);
            Assert.Equal(effectEntity.Id, heal.EffectEntityId);
            // The collection is emptied once its effects are queued.
            Assert.Empty(game.Get<TriggeredEffectCollection>().GetTriggeredEffects());
        }

        [Fact]
        public void DrawingFromAnEmptyDeckLosesOnlyForAHeroThatSaysSo()
        {
            var game = new CoreTestGame();
            game.AddSystem<DieOnDrawSystem>();
            game.AddSystem<DrawCardSystem>();
            game.AddSystem<DeathByDeckSystem>();
            game.Plants.AddComponent<DiesWhenDrawingOnEmpyDeck>();

            // One card in the plant deck, so the first plant draw succeeds. The zombie deck is
            // empty, but zombies lack the component and do not lose.
            PlayerUtils.GetDeckEntityFromPlayer(game.Plants, game.Model).GetComponent<OrderedCardPool>().CardIds.Add(game.Model.CreateEntity().Id);
            DrawFrom(game, game.Plants);
            DrawFrom(game, game.Zombies);
            Assert.Empty(game.Get<History>().GetRecords().OfType<LoseRecord>());

            DrawFrom(game, game.Plants);
            Assert.Equal(game.Plants.Id, Assert.Single(game.Get<History>().GetRecords().OfType<LoseRecord>()).TargetId);
        }

        static void DrawFrom(CoreTestGame game, Entity player)
        {
            var draw = game.Instances.Acquire<DrawCardEffect>();
            draw.TargetId = player.Id;
            draw.DeckId = PlayerUtils.GetDeckEntityFromPlayer(player, game.Model).Id;
            game.Effects.AddGroup(draw);
            game.Get<EffectCollectionProcessor>().ProcessEffects(game.Effects);
        }

        [Fact]
        public void SunForTheTurnIsTheTurnNumberWithItsModifiers()
        {
            var game = new CoreTestGame();
            game.AddSystem<TurnCountSystem>();
            game.AddSystem<SunCountSystem>();
            SunCounter sun = game.Plants.GetComponent<SunCounter>();
            // Before the turn ends: base 0 + the active 3 − 3 used = 0. The NextTurn +2 does not
            // count yet.
            AddModifier(game, sun, 3, EffectDuration.EndOfTurn, ActivationTime.Immediate);
            AddModifier(game, sun, 2, EffectDuration.Permanent, ActivationTime.NextTurn);
            sun.AmountUsed = 3;
            Assert.Equal(0, game.Get<SunCountCalculator>().GetAvailableSun(sun));

            game.Router.ProcessEffect(game.Instances.Acquire<TurnEndEffect>());

            // Turn 2 as base + the now-active 2 = 4. The end-of-turn 3 and the 3 used no longer
            // count.
            Assert.Equal(4, game.Get<SunCountCalculator>().GetAvailableSun(sun));
            var record = game.Get<History>().GetRecords().OfType<SunCountIncrementedRecord>()
                .Single(r => r.PlayerId == game.Plants.Id);
            Assert.Equal(2, record.AmountIncremented);
            Assert.Equal(4, record.TotalSun);
        }

        static void AddModifier(CoreTestGame game, SunCounter sun, int amount, EffectDuration duration, ActivationTime activation)
        {
            var modifier = game.Instances.Acquire<IntModifier>(false);
            modifier.AdditiveAmount = amount;
            modifier.Duration = duration;
            modifier.ActivationTime = activation;
            sun.Amount.AddModifier(modifier);
        }

        [Fact]
        public void APlayerAtZeroHealthLosesOnceAndTheMatchStops()
        {
            var game = new CoreTestGame();
            game.AddSystem<LoseByHealthSystem>();
            game.Plants.AddComponent<Health>().MaxHealth.BaseValue = 20;
            game.Zombies.AddComponent<Health>().MaxHealth.BaseValue = 20;
            // Zombies start at exactly 0 health; plants have health left.
            game.Zombies.GetComponent<Health>().TakeDamage(20);

            var damage = game.Instances.Acquire<DamageEffect>();
            game.Effects.AddGroup(damage, game.Instances.Acquire<TurnEndEffect>());
            game.Router.ProcessEffect(damage);
            // Routed twice, yet only one LoseRecord is expected.
            game.Router.ProcessEffect(damage);
            // After the damage is removed, the TurnEndEffect behind it no longer comes next. The
            // loss has put an unresolvable blocker in front.
            game.Effects.Shift();

            var loss = Assert.Single(game.Get<History>().GetRecords().OfType<LoseRecord>());
            Assert.Equal(game.Zombies.Id, loss.TargetId);
            Assert.IsType<UnresolvableBlockingEffect>(game.Effects.Peek());
        }
    }
}
