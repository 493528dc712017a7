using System.Linq;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Data;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;
using BravoNor.Engine.Utilities;
using Xunit;

namespace BravoNor.Tests.Engine
{
    public class EngineRulesTests
    {
        readonly InstanceManager Instances = new InstanceManager();

        /// <summary>
        /// A null group leaves the modifier ungrouped.
        /// </summary>
        static IntModifier Modifier(InstanceManager instances, int amount, EffectDuration duration, ActivationTime activation, string group = null)
        {
            var modifier = instances.Acquire<IntModifier>(false);
            modifier.AdditiveAmount = amount;
            modifier.Duration = duration;
            modifier.ActivationTime = activation;
            modifier.GroupId = group;
            return modifier;
        }

        [Fact]
        public void ReturnedComponentComesBackResetFromThePool()
        {
            var model = new EntityModel(Instances);
            Entity card = model.CreateEntity();
            var health = card.AddComponent<Health>();
            health.MaxHealth.BaseValue = 4;
            health.MaxHealth.AddModifier(Modifier(Instances, 2, EffectDuration.Permanent, ActivationTime.Immediate));
            health.TakeDamage(3);

            card.RemoveComponent<Health>();
            // Removing returns the component to the pool. Adding the same type again hands back
            // that object, cleared: no damage, base 0, no modifiers.
            var reused = card.AddComponent<Health>();

            Assert.Same(health, reused);
            Assert.Equal(0, reused.CurrentDamage);
            Assert.Equal(0, reused.MaxHealth.BaseValue);
            Assert.Empty(reused.MaxHealth.Modifiers);

            var effect = Instances.Acquire<DamageEffect>(false);
            effect.DamageAmount = 5;
            effect.TargetId = card.Id;
            effect.Cancel();
            Instances.Return(effect);
            var again = Instances.Acquire<DamageEffect>(false);
            Assert.Same(effect, again);
            Assert.Equal(0, again.DamageAmount);
            // A pooled effect comes back with TargetId -1 and its cancellation cleared.
            Assert.Equal(-1, again.TargetId);
            Assert.False(again.IsCancelled());
        }

        [Fact]
        public void AddingAComponentTwiceOrOfANonComponentTypeThrows()
        {
            Entity entity = new EntityModel(Instances).CreateEntity();
            entity.AddComponent<Attack>();
            // At most one component of each type per entity.
            Assert.Throws<MultipleComponentsException>(() => entity.AddComponent<Attack>());
            Assert.Throws<TypeMismatchException>(() => entity.AddComponent(typeof(DamageEffect)));
        }

        [Fact]
        public void ModifiersCountOnceActiveAndGoAwayWhenTheyExpire()
        {
            var value = new ModifiableInt { BaseValue = 3 };
            value.AddModifier(Modifier(Instances, 2, EffectDuration.EndOfTurn, ActivationTime.Immediate, "a"));
            value.AddModifier(Modifier(Instances, 4, EffectDuration.Permanent, ActivationTime.NextTurn, "b"));

            // 3 + 2 = 5; the NextTurn +4 does not count until activated.
            Assert.Equal(5, ModifiableIntCalculator.CalculateValue(value));
            value.ActivateAllModifiers();
            // 3 + 2 + 4 = 9.
            Assert.Equal(9, ModifiableIntCalculator.CalculateValue(value));

            // Only the end-of-turn +2 expires, leaving 7. The found list is pooled and goes back
            // to the pool.
            PoolableList<IntModifier> expired = value.FindExpiredModifiers(new ExpiredIntModifierMatcher(), Instances);
            value.RemoveModifiers(expired, Instances);
            Instances.Return(expired);
            Assert.Equal(7, ModifiableIntCalculator.CalculateValue(value));

            // The group matcher removes group "b" whatever its duration, leaving the base 3.
            PoolableList<IntModifier> grouped = value.FindExpiredModifiers(new GroupedIntModifierMatcher("b"), Instances);
            value.RemoveModifiers(grouped, Instances);
            Assert.Equal(3, ModifiableIntCalculator.CalculateValue(value));
        }

        /// <summary>
        /// Two players, two lanes (0 and 1); player 1 has fighters a (front) and b in lane 0, player 2
        /// has c in lane 1.
        /// </summary>
        static EntityModel Board(InstanceManager instances, out Entity[] players, out Entity[] lanes, out Entity[] cards)
        {
            var model = new EntityModel(instances);
            players = new[] { model.CreateEntity(), model.CreateEntity() };
            lanes = new[] { model.CreateEntity(), model.CreateEntity() };
            cards = new[] { model.CreateEntity(), model.CreateEntity(), model.CreateEntity() };
            foreach (Entity player in players)
            {
                player.AddComponent<Player>();
            }
            for (int i = 0; i < lanes.Length; i++)
            {
                lanes[i].AddComponent<Lane>().CombatOrderIndex = i;
            }
            // Indexed by card: a and b belong to player 0 in lane 0, c to player 1 in lane 1.
            // Attack is 1, 2, 3 and health is 2 each.
            int[] owners = { 0, 0, 1 };
            int[] laneOf = { 0, 0, 1 };
            for (int i = 0; i < cards.Length; i++)
            {
                Entity card = cards[i];
                card.AddComponent<Card>().Guid = 100 + i;
                card.AddComponent<Owner>().OwnerId = players[owners[i]].Id;
                card.AddComponent<Attack>().AttackValue.BaseValue = i + 1;
                card.AddComponent<Health>().MaxHealth.BaseValue = 2;
                card.AddComponent<LaneElement>().LaneIds.Add(lanes[laneOf[i]].Id);
                // Added in order, so a is the front fighter in lane 0.
                lanes[laneOf[i]].GetComponent<Lane>().AddFighterForPlayer(players[owners[i]].Id, card.Id);
            }
            return model;
        }

        [Fact]
        public void QueriesFindEntitiesOverTheModel()
        {
            EntityModel model = Board(Instances, out Entity[] players, out Entity[] lanes, out Entity[] cards);
            var finder = new EntityFinder(model);
            // Queries below are relative to b.
            finder.QueryContext.SelfId = cards[1].Id;

            Assert.Equal(new[] { players[1] }, finder.FindEntities(new OpponentQuery()));
            Assert.Equal(new[] { cards[0] }, finder.FindEntities(new InFrontSameLaneQuery()));
            // Same-lane results include b itself.
            Assert.Equal(new[] { cards[0], cards[1] }, finder.FindEntities(new InSameLaneQuery()));
            // b is in lane 0, so only lane 1 lies to the right and nothing lies to the left.
            Assert.Equal(new[] { lanes[1] }, finder.FindEntities(new AdjacentLaneQuery { Side = InAdjacentLaneQuery.Direction.Right }));
            Assert.Empty(finder.FindEntities(new AdjacentLaneQuery { Side = InAdjacentLaneQuery.Direction.Left }));
            // Attack ≥ 2 matches b (2) and c (3).
            Assert.Equal(new[] { cards[1], cards[2] }, finder.FindEntities(new AttackComparisonQuery {
                ComparisonOperator = StatComparisonOperator.GreaterOrEqual, AttackValue = 2 }));

            // 2 damage on 2 health leaves c at zero, so the NotQuery drops it.
            cards[2].GetComponent<Health>().TakeDamage(2);
            var alive = new NotQuery { Query = new ZeroHealthQuery() };
            Assert.DoesNotContain(cards[2], finder.FindEntities(alive));
            // Relative to b's owner, player 0: only lane 1 has none of their fighters.
            Assert.Equal(new[] { lanes[1] }, finder.FindEntities(new LaneWithoutFighterForPlayerQuery()));
        }

        [Fact]
        public void OpenLaneTakesAWaterLaneOnlyForAquaticCardsAndATeamUpOnlyBesideOneFighter()
        {
            EntityModel model = Board(Instances, out Entity[] players, out Entity[] lanes, out Entity[] cards);
            Entity newCard = model.CreateEntity();
            newCard.AddComponent<Owner>().OwnerId = players[0].Id;
            // The new card belongs to player 0 and is in no lane.
            var context = new EntityQueryContext { Model = model, SelfId = newCard.Id };
            var open = new OpenLaneQuery();

            // Lane 0 already holds two of player 0's fighters; lane 1 holds none.
            Assert.False(open.Matches(lanes[0], context));
            Assert.True(open.Matches(lanes[1], context));
            lanes[1].AddComponent<WaterTerrain>();
            Assert.False(open.Matches(lanes[1], context));
            newCard.AddComponent<Aquatic>();
            // Water terrain closes the lane unless the card is Aquatic.
            Assert.True(open.Matches(lanes[1], context));

            lanes[0].GetComponent<Lane>().RemoveFighter(cards[1].Id);
            newCard.AddComponent<Teamup>();
            // With b gone, lane 0 holds one fighter, and a Teamup card may join it.
            Assert.True(open.Matches(lanes[0], context));
        }

        [Fact]
        public void DeepCopyOfAModelIsEqualButSharesNothing()
        {
            EntityModel source = Board(Instances, out Entity[] players, out Entity[] lanes, out Entity[] cards);
            // a's attack becomes 1 + 3 = 4.
            cards[0].GetComponent<Attack>().AttackValue.AddModifier(Modifier(Instances, 3, EffectDuration.EndOfTurn, ActivationTime.Immediate));

            var copy = new EntityModel(Instances);
            copy.DeepCopyFrom(source, Instances);

            // Equal next ids mean entities created later get the same ids in both models.
            Assert.Equal(source.NextEntityId, copy.NextEntityId);
            Assert.Equal(source.Entities.Select(e => e.Id), copy.Entities.Select(e => e.Id));
            Attack copied = copy.GetComponentByEntityId<Attack>(cards[0].Id);
            Assert.Equal(4, copied.CalculateAttack());
            Assert.Equal(new[] { cards[0].Id, cards[1].Id },
                copy.GetComponentByEntityId<Lane>(lanes[0].Id).GetFightersForPlayer(players[0].Id));

            // Stripping modifiers and a fighter from the copy leaves the source at attack 4 with
            // two fighters.
            copied.AttackValue.ReturnModifiersToPool(Instances);
            copy.GetComponentByEntityId<Lane>(lanes[0].Id).RemoveFighter(cards[0].Id);
            Assert.Equal(4, cards[0].GetComponent<Attack>().CalculateAttack());
            Assert.Equal(2, lanes[0].GetComponent<Lane>().GetNumFightersForPlayer(players[0].Id));
        }

        [Fact]
        public void JsonWrapperRoundTripsUserDataSkippingIgnoredFieldsAndWritingEnumsAsNumbers()
        {
            var wrapper = new JsonClassDeserializationWrapper();
            // BatchIdentifier and LegacyProperty_Id are left out of the JSON, so BatchIdentifier
            // reads back null.
            var user = new User { LegacyProperty_Id = "old", BatchIdentifier = "batch" };
            user.TagCounters["TC-1"] = 7;
            user.NamedDates["login"] = new System.Collections.Generic.Dictionary<string, long> { { "first", 42L } };

            string json = wrapper.Serialize(typeof(User), user);
            Assert.DoesNotContain("batch", json);
            Assert.DoesNotContain("LegacyProperty_Id", json);

            var back = (User)wrapper.Deserialize(typeof(User), json);
            Assert.Equal(7, back.TagCounters["TC-1"]);
            Assert.Equal(42L, back.NamedDates["login"]["first"]);
            Assert.Null(back.BatchIdentifier);

            // Enums are written as numbers; reading accepts either the number or the quoted name.
            Assert.Equal("2", wrapper.Serialize(typeof(FactionType), FactionType.All));
            Assert.Equal(FactionType.Zombies, wrapper.Deserialize(typeof(FactionType), "1"));
            Assert.Equal(FactionType.Zombies, wrapper.Deserialize(typeof(FactionType), "\"Zombies\""));
        }
    }
}
