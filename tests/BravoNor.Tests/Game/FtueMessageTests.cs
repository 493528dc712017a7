using System.Linq;
using BravoNor.Engine;
using BravoNor.Engine.Records;
using BravoNor.Game;
using UnityEngine;
using Xunit;

namespace BravoNor.Tests.Game
{
    /// <summary>
    /// The first battle's tutorial events, run by the game context's event processors; the
    /// animation queue is played once a frame, as the game's GameView plays it.
    /// </summary>
    [Collection("PveMatch")]
    public class FtueMessageTests
    {
        /// <summary>
        /// The node's message event fires on the opening draw: the tutorial message
        /// (Prefabs/FTUE/InGame/TextHint) enters with the node's localized text and goes after its
        /// time, while the AIs play on to a winner.
        /// </summary>
        [Fact]
        public void The_first_battle_shows_its_tutorial_message_until_its_time_is_up()
        {
            using var match = new ContextMatch(true);
            bool setup = false;
            match.Get<GameSetupCompleteSignal>().AddListener(() => setup = true);
            var queue = match.Get<EffectAnimationQueue>();
            bool RunUntil(System.Func<bool> done)
            {
                var clock = System.Diagnostics.Stopwatch.StartNew();
                while (!done() && clock.Elapsed.TotalSeconds < 30)
                {
                    PlayerLoop.RunFrame();
                    queue.Update();
                }
                return done();
            }
            Assert.True(RunUntil(() => setup), "the match is set up");
            match.Root.SendStartGameSignal();

            FTUEMessageViewComponent message = null;
            Assert.True(RunUntil(() =>
            {
                message = match.Root.GetComponentInChildren<FTUEMessageViewComponent>();
                return message != null && message.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Enter");
            }), "the message enters");
            Assert.Equal("Plant fighters in the lanes to guard the garden.", message.TextField.text);
            Assert.True(RunUntil(() => message == null), "the message goes");
            var history = match.Get<History>();
            Assert.True(RunUntil(() => history.GetRecords().OfType<LoseRecord>().Any()), "the match ends");
        }
    }
}
