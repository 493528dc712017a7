using System.Collections.Generic;
using System.Linq;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Multiplayer.Networking;
using Xunit;

namespace BravoNor.Tests.Networking
{
    public class MatchmakingTests
    {
        // 40 cards, 4 of each of the faction's ten shipped fighters: a deck the server accepts
        // and builds the game from.
        static Dictionary<int, int> ValidDeck(FactionType faction)
        {
            // Plants card ids start at 101; ids for other factions start at 201.
            int first = faction == FactionType.Plants ? 100 : 200;
            // For Plants this gives 101–104 and 111–116: ten ids with four copies each, 40 cards.
            return Enumerable.Range(first + 1, 4).Concat(Enumerable.Range(first + 11, 6)).ToDictionary(card => card, card => 4);
        }

        [Fact]
        public void AnInvalidDeckIsResyncedOnceThenFailsTheMatch()
        {
            using (var server = new GameServerProcess())
            {
                var loop = new FrameLoop();
                // The deck is five copies of card 1.
                var client = new PvpTestClient(loop, server.BaseUrl, "player", FactionType.Plants, new Dictionary<int, int> { { 1, 5 } });

                client.Get<IMatchmakingClient>().FindMatchAsync();
                loop.RunUntil(() => client.Events.Contains("MakeMatchError"));

                // Two sync requests and one error: the deck is resynced once, and then the match
                // fails with no further attempt.
                Assert.Equal(2, client.SyncRequests.Count);
                Assert.Equal(new[] { "MakeMatchError" }, client.Events);
            }
        }
    
        [Fact]
        public void AFailedPlayIsRetriedAsOftenAsAskedThenReported()
        {
            using (var server = new GameServerProcess())
            {
                var loop = new FrameLoop();
                var client = new PvpTestClient(loop, server.BaseUrl, "player", FactionType.Plants, ValidDeck(FactionType.Plants));
                // The server does not know this ticket, so every play answers 404.
                client.Model.MatchmakingTicket = "no-such-game";
                // Two retries, each logged through LogError, and then the error is reported: three
                // 404s in all.
                client.Retry.RetryCount = 2;

                client.Get<PvPGameConnector>().Send(EnvelopeMessageDataType.PVP_ENDTURN, new byte[] { 1 });
                loop.RunUntil(() => client.Events.Any(e => e.StartsWith("SendPlayError")));

                Assert.Equal(new[] { "Retry:404", "Retry:404", "SendPlayError:404" }, client.Events);
            }
        }

        [Fact]
        public void InitializingAGameTheServerDoesNotKnowReportsGameNotFound()
        {
            using (var server = new GameServerProcess())
            {
                var loop = new FrameLoop();
                var client = new PvpTestClient(loop, server.BaseUrl, "player", FactionType.Plants, ValidDeck(FactionType.Plants));
                client.Model.MatchmakingTicket = "no-such-game";

                client.Get<PvpGameInitializer>().InitializeGame();
                loop.RunUntil(() => client.Events.Count > 0);

                Assert.Equal(new[] { "GameInitializationError:GameNotFound" }, client.Events);
            }
        }
    }
}
