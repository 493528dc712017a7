using System.Linq;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Records;
using Xunit;

namespace BravoNor.Tests.Game
{
    /// <summary>
    /// Matches run by the game context as the program joins it (GameRoot, LocalPveGameContext,
    /// PvEGameContextMapper under the app's bindings): its init commands set the match up from
    /// the node, its start commands start it, and the player behaviours it binds play it.
    /// </summary>
    [Collection("PveMatch")]
    public class ContextMatchTests
    {
        static readonly System.TimeSpan TimeLimit = System.TimeSpan.FromSeconds(60);

        static void AssertWinner(ContextMatch match, LoseRecord lost)
        {
            Assert.NotNull(lost);
            int local = match.Model.LocalPlayerId;
            int ai = match.Model.OpponentPlayerId;
            Assert.Contains(lost.TargetId, new[] { local, ai });
            var model = match.Get<EntityModel>();
            Assert.True(model.GetEntityById(lost.TargetId).GetComponent<Health>().CalculateHealth() <= 0);
            var fightersPlayed = match.Get<History>().GetRecords().OfType<PlayCardToLanesRecord>()
                .Select(r => model.GetEntityById(r.CardId).GetComponent<Owner>().OwnerId).Distinct().ToList();
            Assert.Contains(ai, fightersPlayed);
        }

        [Fact]
        public void Two_AIs_play_a_match_from_the_game_context_to_a_winner()
        {
            var match = new ContextMatch(true);
            AssertWinner(match, match.Play(TimeLimit, null));
        }

        /// <summary>
        /// The local player answers through the game's own signals: it keeps its opening hand
        /// and ends every turn; the AI's plays win the match.
        /// </summary>
        [Fact]
        public void The_AI_beats_a_player_who_only_ends_turns_through_the_game_signals()
        {
            var match = new ContextMatch(false);
            var lost = match.Play(TimeLimit, () =>
            {
                if (match.Get<EffectCollection>().Peek() is BravoNor.Engine.Effects.MulliganPhaseBlockingEffect)
                {
                    match.Get<BravoNor.Game.EndMulliganSignal>().Dispatch(match.Model.LocalPlayerId);
                }
                else
                {
                    match.Get<BravoNor.Game.EndTurnSignal>().Dispatch();
                }
            });
            AssertWinner(match, lost);
            Assert.Equal(match.Model.LocalPlayerId, lost.TargetId);
        }
    }
}
