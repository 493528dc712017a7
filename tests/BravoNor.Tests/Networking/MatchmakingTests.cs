using System;
using System.Collections.Generic;
using System.Linq;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Multiplayer.Networking;
using Xunit;

namespace BravoNor.Tests.Networking
{
    public class MatchmakingTests
    {
        sealed class RecordingPlayCardService : BaseService, PlayCardService
        {
            public readonly List<int> CardIds = new List<int>();

            public override void Process(Play play)
            {
                CardIds.Add(play.CardId);
                DispatchSuccessDelegate();
            }
        }

        // 40 cards, 4 of each of the faction's ten shipped fighters: a deck the server accepts
        // and builds the game from.
        static Dictionary<int, int> ValidDeck(FactionType faction)
        {
            int first = faction == FactionType.Plants ? 100 : 200;
            return Enumerable.Range(first + 1, 4).Concat(Enumerable.Range(first + 11, 6)).ToDictionary(card => card, card => 4);
        }

        [Fact]
        public void TwoClientsAreMatchedAndAPlayReachesTheOpponent()
        {
            using (var server = new GameServerProcess())
            {
                var loop = new FrameLoop();
                var plants = new PvpTestClient(loop, server.BaseUrl, "plants-player", FactionType.Plants, ValidDeck(FactionType.Plants));
                var zombies = new PvpTestClient(loop, server.BaseUrl, "zombies-player", FactionType.Zombies, ValidDeck(FactionType.Zombies));

                plants.Get<IMatchmakingClient>().FindMatchAsync();
                loop.RunUntil(() => plants.Events.Contains("Waiting"));
                zombies.Get<IMatchmakingClient>().FindMatchAsync();
                loop.RunUntil(() => plants.Events.Contains("MatchMade") && zombies.Events.Contains("MatchMade"));

                Assert.Equal(plants.Model.MatchmakingTicket, zombies.Model.MatchmakingTicket);
                Assert.Equal("zombies-player", plants.Model.OpponentSelectionData.PlayerId);
                Assert.Equal("plants-player", zombies.Model.OpponentSelectionData.PlayerId);

                // Both start from the server's state: each is the other's opponent.
                plants.Get<PvpGameInitializer>().InitializeGame();
                zombies.Get<PvpGameInitializer>().InitializeGame();
                loop.RunUntil(() => plants.Events.Contains("GameInitialized") && zombies.Events.Contains("GameInitialized"));
                var plantsGame = plants.Get<GameModel>();
                var zombiesGame = zombies.Get<GameModel>();
                Assert.NotEqual(plantsGame.LocalPlayerId, plantsGame.OpponentPlayerId);
                Assert.Equal(plantsGame.LocalPlayerId, zombiesGame.OpponentPlayerId);
                Assert.Equal(plantsGame.OpponentPlayerId, zombiesGame.LocalPlayerId);

                // The plants player's play reaches the zombies player's card service through the
                // polling that game start began.
                var received = new RecordingPlayCardService();
                zombies.Binder.Bind<PlayCardService>().ToValue(received);
                var play = new Play { Type = PlayType.PlayCard, CardId = 7, PlayerId = 1 };
                var bytes = plants.Get<ISerializationPlatform>().Serialize(new GameCommandDto { Play = play });
                plants.Get<PvPGameConnector>().Send(EnvelopeMessageDataType.PVP_PLAY, bytes);
                loop.RunUntil(() => zombies.Events.Contains("GameStateUpdated"));

                Assert.Equal(new[] { 7 }, received.CardIds);
            }
        }

        [Fact]
        public void TwoFriendsWhoChallengeEachOtherAreMatched()
        {
            using (var server = new GameServerProcess())
            {
                var loop = new FrameLoop();
                var first = new PvpTestClient(loop, server.BaseUrl, "first-friend", FactionType.Plants, ValidDeck(FactionType.Plants));
                var second = new PvpTestClient(loop, server.BaseUrl, "second-friend", FactionType.Zombies, ValidDeck(FactionType.Zombies));
                first.Model.Mode = second.Model.Mode = PvpMode.Challenge;

                first.Get<IChallengeMatchmakingClient>().CreateChallengeAsync("second-friend");
                loop.RunUntil(() => first.Events.Contains("Waiting"));
                second.Get<IChallengeMatchmakingClient>().CreateChallengeAsync("first-friend");
                loop.RunUntil(() => first.Events.Contains("MatchMade") && second.Events.Contains("MatchMade"));

                Assert.Equal("second-friend", first.Model.OpponentSelectionData.PlayerId);
                Assert.Equal(first.Model.MatchmakingTicket, second.Model.MatchmakingTicket);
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
    
        [Fact]
        public void AFailedPlayIsRetriedAsOftenAsAskedThenReported()
        {
            using (var server = new GameServerProcess())
            {
                var loop = new FrameLoop();
                var client = new PvpTestClient(loop, server.BaseUrl, "player", FactionType.Plants, ValidDeck(FactionType.Plants));
                client.Model.MatchmakingTicket = "no-such-game";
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
