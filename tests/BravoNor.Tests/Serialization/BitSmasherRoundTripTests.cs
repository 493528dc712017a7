using System;
using System.Collections.Generic;
using System.IO;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Data;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;
using Xunit;

namespace BravoNor.Tests.Serialization
{
    public class BitSmasherRoundTripTests
    {
        /// <summary>
        /// Serializes and deserializes through one BitSmasher. Deserialize gets no existing value
        /// and the static type T.
        /// </summary>
        static T RoundTrip<T>(T value)
        {
            var model = new BitSmasher();
            using (var stream = new MemoryStream())
            {
                model.Serialize(stream, value);
                // Writing leaves the stream at its end, so it is rewound before reading.
                stream.Position = 0;
                return (T)model.Deserialize(stream, null, typeof(T));
            }
        }

        [Fact]
        public void GameStateComesBackWithItsEntitiesComponentsAndQueries()
        {
            var state = new EntityModel(new InstanceManager());
            Entity card = state.CreateEntity();
            card.AddComponent<Card>().Guid = 42;
            card.AddComponent<Owner>().OwnerId = 7;
            var health = card.AddComponent<Health>();
            health.MaxHealth.BaseValue = 5;
            health.MaxHealth.AddModifier(new IntModifier { AdditiveAmount = 2, Duration = EffectDuration.EndOfTurn, ActivationTime = ActivationTime.NextTurn, GroupId = "buff" });
            health.CurrentDamage = 3;
            card.AddComponent<Plants>();
            // A Deadly with one duration checks that nested counter lists are written.
            card.AddComponent<Deadly>().Counters.Durations.Add(EffectDuration.EndOfTurn);
            Entity effect = state.CreateEntity();
            var condition = effect.AddComponent<QueryEntityCondition>();
            var finder = new CompositeAllQuery();
            finder.AddQuery(new SubtypeQuery { Subtype = 3 });
            // The finder mixes two query types, so the polymorphic list inside a component is
            // exercised.
            finder.AddQuery(new HasComponentQuery(typeof(Card)));
            condition.Finder = finder;
            condition.ConditionEvaluationType = QueryEntityConditionEvaluationType.Any;
            effect.AddComponent<PrimaryTargetFilter>().Query = new SunCounterComparisonQuery { ComparisonOperator = StatComparisonOperator.GreaterOrEqual, SunCounterValue = 4 };

            EntityModel back = RoundTrip(state);

            // The id counter must survive as well, so a loaded model keeps numbering from where it
            // left off.
            Assert.Equal(state.NextEntityId, back.NextEntityId);
            Assert.Equal(2, back.Entities.Count);
            // Entities come back in creation order: the card first, then the effect.
            Entity backCard = back.Entities[0];
            Assert.Equal(card.Id, backCard.Id);
            // Five components: Card, Owner, Health, Plants and Deadly.
            Assert.Equal(5, backCard.ComponentMap.Count);
            Assert.Equal(42, backCard.GetComponent<Card>().Guid);
            Assert.Equal(7, backCard.GetComponent<Owner>().OwnerId);
            Health backHealth = backCard.GetComponent<Health>();
            Assert.Equal(5, backHealth.MaxHealth.BaseValue);
            Assert.Equal(3, backHealth.CurrentDamage);
            IntModifier modifier = Assert.Single(backHealth.MaxHealth.Modifiers);
            // All four modifier fields are compared in one tuple.
            Assert.Equal((2, EffectDuration.EndOfTurn, ActivationTime.NextTurn, "buff"), (modifier.AdditiveAmount, modifier.Duration, modifier.ActivationTime, modifier.GroupId));
            // Plants has no fields to compare, so only its presence and type are checked.
            Assert.IsType<Plants>(backCard.GetComponent<Plants>());
            Assert.Equal(new[] { EffectDuration.EndOfTurn }, backCard.GetComponent<Deadly>().Counters.Durations);

            Entity backEffect = back.Entities[1];
            var backCondition = backEffect.GetComponent<QueryEntityCondition>();
            Assert.Equal(QueryEntityConditionEvaluationType.Any, backCondition.ConditionEvaluationType);
            // The finder's concrete type and its sub-queries' order are preserved.
            var backFinder = Assert.IsType<CompositeAllQuery>(backCondition.Finder);
            Assert.Equal(3, Assert.IsType<SubtypeQuery>(backFinder.Queries[0]).Subtype);
            // A System.Type field survives the round trip.
            Assert.Equal(typeof(Card), Assert.IsType<HasComponentQuery>(backFinder.Queries[1]).ComponentType);
            var backQuery = Assert.IsType<SunCounterComparisonQuery>(backEffect.GetComponent<PrimaryTargetFilter>().Query);
            Assert.Equal((StatComparisonOperator.GreaterOrEqual, 4), (backQuery.ComparisonOperator, backQuery.SunCounterValue));
        }

        [Fact]
        public void SavedPlayerDataComesBackTheSame()
        {
            var local = new LocalData
            {
                LastGameCompleted = new DateTime(2020, 5, 1, 12, 0, 0, DateTimeKind.Utc),
                SfxVolume = 0f,
                SendNotifications = false,
                LastNodeAttempted = "node-3",
                PvpMode = PvpMode.Ranked,
                PvpFaction = FactionType.Zombies,
                PlayerDataLevel = PlayerDataLevel.WorldWide,
            };
            local.SeenCards.Add(12);
            local.NarrativesSeen.Add("intro");
            local.RecentDecks[FactionType.Plants] = new KeyValuePair<string, string>("hero", "deck");
            // A list nested under a dictionary key, keyed by the All faction.
            local.RecentDeckLists[FactionType.All] = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("h", "d") };
            var user = new User { LegacyProperty_Id = "p1", BatchIdentifier = "b" };
            user.TagCounters["wins"] = 3;
            // A dictionary nested inside a dictionary.
            user.NamedDates["dates"] = new Dictionary<string, long> { { "first", 99L } };

            LocalData backLocal = RoundTrip(local);
            User backUser = RoundTrip(user);

            Assert.Equal(local.LastGameCompleted, backLocal.LastGameCompleted);
            Assert.Equal(0f, backLocal.SfxVolume);
            Assert.False(backLocal.SendNotifications);
            Assert.Equal("node-3", backLocal.LastNodeAttempted);
            Assert.Equal((PvpMode.Ranked, FactionType.Zombies, PlayerDataLevel.WorldWide), (backLocal.PvpMode, backLocal.PvpFaction, backLocal.PlayerDataLevel));
            Assert.Equal(new[] { 12 }, backLocal.SeenCards);
            Assert.Equal(new[] { "intro" }, backLocal.NarrativesSeen);
            Assert.Equal(new KeyValuePair<string, string>("hero", "deck"), backLocal.RecentDecks[FactionType.Plants]);
            Assert.Equal("d", Assert.Single(backLocal.RecentDeckLists[FactionType.All]).Value);
            Assert.Equal(("p1", "b", 3), (backUser.LegacyProperty_Id, backUser.BatchIdentifier, backUser.TagCounters["wins"]));
            Assert.Equal(99L, backUser.NamedDates["dates"]["first"]);
        }

        // The pieces once wrote a deck position under one numbering and read it under another.
        [Theory]
        [InlineData(DeckPosition.Top)]
        [InlineData(DeckPosition.Bottom)]
        [InlineData(DeckPosition.Random)]
        public void DeckPositionOfACreateCardInDeckDescriptorReadsBackUnchanged(DeckPosition position)
        {
            var state = new EntityModel(new InstanceManager());
            var descriptor = state.CreateEntity().AddComponent<CreateCardInDeckEffectDescriptor>();
            descriptor.DeckPosition = position;
            // A second field is set, so a misread position cannot shift the value next to it
            // unnoticed.
            descriptor.AmountToCreate = 2;

            var back = RoundTrip(state).Entities[0].GetComponent<CreateCardInDeckEffectDescriptor>();

            Assert.Equal((position, 2), (back.DeckPosition, back.AmountToCreate));
        }
    }
}
