using System.Linq;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;
using Xunit;

namespace BravoNor.Tests.Game
{
    /// <summary>
    /// Matches against the AI from the shipped node: the local player's plays go through the
    /// local services, which refuse what the rules do not allow.
    /// They run the engine stand-in's frames, so no other test runs beside them.
    /// </summary>
    [Collection("PveMatch")]
    public class PveMatchTests
    {
        [Fact]
        public void The_services_refuse_plays_the_rules_do_not_allow()
        {
            var match = new PveMatch(5, false);
            match.StartGame();
            int plants = match.Model.LocalPlayerId;
            int zombies = match.Model.OpponentPlayerId;
            // Without a mulligan the first effect goes to the zombies, so they move first.
            Assert.Equal(zombies, match.Get<EffectCollection>().Peek().TargetId);
            var lanes = match.Get<Core.Systems.Utilities.PlayableLocationEntityFinder>().FindLaneEntities();
            var zombieHand = match.Rules.GetHandCardsForPlayer(zombies).Select(match.Entity).ToList();
            // A card costing at most 1 sun is one the zombies can afford now; cards costing more
            // are refused for lack of sun.
            Entity walker = zombieHand.First(c => c.GetComponent<SunCost>().SunCostValue.BaseValue <= 1 && c.HasComponent<Attack>());

            // Not the plants' phase; not a lane; water without being aquatic; more sun than there is.
            Entity plantCard = match.Entity(match.Rules.GetHandCardsForPlayer(plants)[0]);
            // Refused because it is the zombies' phase, even though the target is a lane.
            Assert.Equal(ServiceFailure.WrongPlayer, match.Process(new Play(plantCard.Id, plants, new[] { lanes[1].Id }) { Type = PlayType.PlayCard }));
            // The plants player's entity is the target here, and it is not a lane.
            Assert.Equal(ServiceFailure.IsNotALane, match.Process(new Play(walker.Id, zombies, new[] { plants }) { Type = PlayType.PlayCard }));
            Assert.Equal(ServiceFailure.IsNotAquatic, match.Process(new Play(walker.Id, zombies, new[] { lanes[4].Id }) { Type = PlayType.PlayCard }));
            // Only the last play's failure is kept, not the earlier refusals.
            Assert.Equal(new[] { ServiceFailure.IsNotAquatic }, match.Get<FailReasonModel>().FailureReasons);
            // Whether the hand holds a costlier card depends on the deal.
            Entity costly = zombieHand.FirstOrDefault(c => c.GetComponent<SunCost>().SunCostValue.BaseValue > 1);
            if (costly != null)
            {
                Assert.Equal(ServiceFailure.NotEnoughResources, match.Process(new Play(costly.Id, zombies, new[] { lanes[1].Id }) { Type = PlayType.PlayCard }));
            }
            // With mulligans off, there is no mulligan phase to end.
            Assert.Equal(ServiceFailure.NotMulliganPhase, match.Process(new Play { Type = PlayType.EndMulligan, PlayerId = zombies }));

            // What the rules offer the zombies: their affordable fighters into land lanes, and the end.
            var offered = match.ValidPlays(zombies);
            Assert.Equal(PlayType.EndTurn, offered.Last().Type);
            // Every offer except the final end of turn targets exactly one lane, and never the
            // water lane.
            Assert.All(offered.Take(offered.Count - 1), play => Assert.NotEqual(lanes[4].Id, play.Targets.Single()));
            Assert.Contains(offered, play => play.CardId == walker.Id && play.Targets.Single() == lanes[0].Id);
            // Outside their phase the plants are offered nothing, not even an end of turn.
            Assert.Empty(match.ValidPlays(plants));

            Assert.Equal(ServiceFailure.DidNotFail, match.Process(new Play(walker.Id, zombies, new[] { lanes[0].Id }) { Type = PlayType.PlayCard }));
            Assert.Equal(lanes[0].Id, match.Get<EntityUtils>().GetLaneIdForFighter(walker.Id));
            // A successful play clears the failure reasons.
            Assert.Empty(match.Get<FailReasonModel>().FailureReasons);
        }

        [Fact]
        public void A_mulligan_replaces_an_opening_card_once_and_ends_when_both_players_keep()
        {
            // Mulligans are on, so the match opens in the mulligan phase.
            var match = new PveMatch(3, true);
            match.StartGame();
            int plants = match.Model.LocalPlayerId;
            int zombies = match.Model.OpponentPlayerId;
            var opening = match.Rules.GetHandCardsForPlayer(plants);

            // Only cards from the opening draw carry InitialDraw and may be sent back.
            int sentBack = opening.First(id => match.Entity(id).HasComponent<InitialDraw>());
            Assert.Equal(ServiceFailure.DidNotFail, match.Process(new Play { Type = PlayType.Mulligan, PlayerId = plants, CardId = sentBack }));
            var hand = match.Rules.GetHandCardsForPlayer(plants);
            Assert.DoesNotContain(sentBack, hand);
            // The card sent back is replaced one for one, so the hand size stays the same.
            Assert.Equal(opening.Count, hand.Count);
            int drawn = hand.Except(opening).Single();
            // The replacement card is not from the opening draw, so it cannot be sent back in
            // turn.
            Assert.Equal(ServiceFailure.MustOnlyMulliganInitialCards, match.Process(new Play { Type = PlayType.Mulligan, PlayerId = plants, CardId = drawn }));

            Assert.Equal(ServiceFailure.DidNotFail, match.Process(new Play { Type = PlayType.EndMulligan, PlayerId = plants }));
            // After the plants keep, a blocking effect waits for the zombies.
            Assert.IsType<MulliganPhaseBlockingEffect>(match.Get<EffectCollection>().Peek());
            // A player who has already kept cannot end the mulligan again.
            Assert.Equal(ServiceFailure.WrongPlayer, match.Process(new Play { Type = PlayType.EndMulligan, PlayerId = plants }));
            Assert.Equal(ServiceFailure.DidNotFail, match.Process(new Play { Type = PlayType.EndMulligan, PlayerId = zombies }));
            // Once both players have kept, play starts with the zombies' turn.
            Assert.Equal(zombies, match.Get<EffectCollection>().Peek().TargetId);
            Assert.True(match.Rules.IsPlayCardPhase());
        }
    }

    [CollectionDefinition("PveMatch", DisableParallelization = true)]
    public class PveMatchCollection
    {
    }
}
