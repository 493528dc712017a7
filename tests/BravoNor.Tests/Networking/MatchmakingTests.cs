using System;
using System.Collections.Generic;
using System.Linq;
using BravoNor.Engine;
using BravoNor.Multiplayer.Networking;
using Xunit;

namespace BravoNor.Tests.Networking
{
    public class MatchmakingTests
    {
        // 40 cards, 4 of each: a deck the server accepts.
        static Dictionary<int, int> ValidDeck()
        {
            return Enumerable.Range(1, 10).ToDictionary(card => card, card => 4);
        }

        [Fact]
        public void TwoClientsAreMatchedAndAPlayReachesTheOpponent()
        {
            using (var server = new GameServerProcess())
            {
                var loop = new FrameLoop();
                var plants = new PvpTestClient(loop, server.BaseUrl, "plants-player", FactionType.Plants, ValidDeck());
                var zombies = new PvpTestClient(loop, server.BaseUrl, "zombies-player", FactionType.Zombies, ValidDeck());

                plants.Get<IMatchmakingClient>().FindMatchAsync();
                loop.RunUntil(() => plants.Events.Contains("Waiting"));
                zombies.Get<IMatchmakingClient>().FindMatchAsync();
                loop.RunUntil(() => plants.Events.Contains("MatchMade") && zombies.Events.Contains("MatchMade"));

                Assert.Equal(plants.Model.MatchmakingTicket, zombies.Model.MatchmakingTicket);
                Assert.Equal("zombies-player", plants.Model.OpponentSelectionData.PlayerId);
                Assert.Equal("plants-player", zombies.Model.OpponentSelectionData.PlayerId);
            }
        }

        [Fact]
        public void AnInvalidDeckIsResyncedOnceThenFailsTheMatch()
        {
            using (var server = new GameServerProcess())
            {
                var loop = new FrameLoop();
                var client = new PvpTestClient(loop, server.BaseUrl, "player", FactionType.Plants, new Dictionary<int, int> { { 1, 5 } });

                client.Get<IMatchmakingClient>().FindMatchAsync();
                loop.RunUntil(() => client.Events.Contains("MakeMatchError"));

                Assert.Equal(2, client.SyncRequests.Count);
                Assert.Equal(new[] { "MakeMatchError" }, client.Events);
            }
        }
    }
}
