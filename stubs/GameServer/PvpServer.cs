// Stand-in for the matchmaking and PvP relay server. Players are told apart by the token in
// their Authorization header. Matchmaking pairs a Plants player with a Zombies player of the
// same mode; each then says ImHere and gets the other's selection in MatchReady. In a game each
// posted play is queued for the opponent, who collects it by polling.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using BravoNor.Multiplayer.Config;
using BravoNor.Multiplayer.Networking;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public class PvpServer
    {
        public const int DEFAULT_POLL_HOLD_MS = 10000;
        public const int IM_HERE_HOLD_MS = 30000;
        /// <summary>
        /// Seconds the client is told to wait before polling again.
        /// </summary>
        public const string POLL_WAIT_SECONDS = "1";
        /// <summary>
        /// A waiting player that has not polled for this long has left the queue.
        /// </summary>
        public static readonly TimeSpan SEEKER_EXPIRY = TimeSpan.FromSeconds(15);
        public const int DECK_SIZE = 40;
        public const int MAX_COPIES = 4;

        readonly object Lock = new object();
        readonly int PollHoldMs;
        readonly List<Seeker> Queue = new List<Seeker>();
        readonly Dictionary<string, Game> Games = new Dictionary<string, Game>();
        readonly Dictionary<string, Game> PendingJoins = new Dictionary<string, Game>();
        readonly List<Challenge> Challenges = new List<Challenge>();

        public PvpServer(int pollHoldMs)
        {
            PollHoldMs = pollHoldMs;
        }

        public void Register(HttpServer server)
        {
            server.Route(MultiplayerUrlFactory.Paths[MpCompleteUrl.MatchMaking], MatchMaking);
            server.Route(MultiplayerUrlFactory.Paths[MpCompleteUrl.MatchPoll], MatchMaking);
            server.Route(MultiplayerUrlFactory.Paths[MpCompleteUrl.CreateChallenge], CreateChallenge);
            server.Route(MultiplayerUrlFactory.Paths[MpCompleteUrl.ImHere], ImHere);
            server.Route(MultiplayerUrlFactory.Paths[MpCompleteUrl.InitGame], InitGame);
            server.Route(MultiplayerUrlFactory.Paths[MpCompleteUrl.PvPPlay], Play);
            server.Route(MultiplayerUrlFactory.Paths[MpCompleteUrl.PvPPoll], Poll);
        }

        class Seeker
        {
            public string Token;
            public string SelectionData;
            public string Faction;
            public string PlayerId;
            public string Mode;
            public DateTime LastSeen;
        }

        class Challenge
        {
            public string Token;
            public string SelectionData;
            public string Faction;
            public string PlayerId;
            public string OpponentPlayerId;
        }

        class Seat
        {
            public string Token;
            public string SelectionData;
            public string Faction;
            public string PlayerId;
            public bool Present;
            public int LastPlayId = -1;
            public readonly List<JObject> Inbox = new List<JObject>();
            public TaskCompletionSource<bool> Arrival = NewSignal();
        }

        class Game
        {
            public string Ticket;
            public Seat[] Seats;
            public string InitialState;
            public readonly TaskCompletionSource<bool> BothPresent = NewSignal();

            public Seat SeatOf(string token)
            {
                return Seats.FirstOrDefault(s => s.Token == token);
            }

            public Seat OpponentOf(Seat seat)
            {
                return Seats[0] == seat ? Seats[1] : Seats[0];
            }
        }

        static TaskCompletionSource<bool> NewSignal()
        {
            return new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        }

        static string Token(Request request)
        {
            var value = request.Headers("Authorization");
            return string.IsNullOrEmpty(value) ? null : value;
        }

        static JObject ParseBody(Request request)
        {
            try
            {
                return JObject.Parse(request.Body);
            }
            catch (JsonReaderException)
            {
                return null;
            }
        }

        static string Text(JObject body, string key)
        {
            var token = body[key];
            return token == null || token.Type == JTokenType.Null ? null : (string)token;
        }

        static Response Reply(JObject body)
        {
            return Response.Json(200, body.ToString(Formatting.None));
        }

        static Response TypedReply(string type)
        {
            return Reply(new JObject { [PvPDataKey.Type] = type });
        }

        /// <summary>
        /// MatchMaking and MatchPoll carry the same body and get the same answers: the game to
        /// join once paired, otherwise a wait.
        /// </summary>
        Task<Response> MatchMaking(Request request)
        {
            var token = Token(request);
            var body = ParseBody(request);
            if (token == null || body == null)
            {
                return Task.FromResult(Errors.Reply(400, Errors.INVALID_PARAMETER, "needs an Authorization header and a JSON body"));
            }
            var selection = Text(body, PvPDataKey.SelectionData);
            var faction = Text(body, PvPDataKey.FactionKey);
            var mode = Text(body, PvPDataKey.Mode) ?? string.Empty;
            if (faction != "P" && faction != "Z")
            {
                return Task.FromResult(Errors.Reply(400, Errors.INVALID_PARAMETER, "faction must be P or Z"));
            }
            SelectionData decoded;
            try
            {
                decoded = SelectionData.FromBase64(selection);
            }
            catch (FormatException e)
            {
                return Task.FromResult(Errors.Reply(400, Errors.INVALID_PARAMETER, "selection data: " + e.Message));
            }
            if (!decoded.HasValidMainDeck(DECK_SIZE, MAX_COPIES))
            {
                lock (Lock)
                {
                    Queue.RemoveAll(s => s.Token == token);
                }
                return Task.FromResult(TypedReply(PvpResponseType.INVALID_DECK));
            }

            lock (Lock)
            {
                Game joined;
                if (PendingJoins.TryGetValue(token, out joined))
                {
                    return Task.FromResult(JoinReply(joined));
                }
                if (Challenges.Any(c => c.Token == token))
                {
                    return Task.FromResult(WaitReply());
                }
                var now = DateTime.UtcNow;
                Queue.RemoveAll(s => s.Token == token || now - s.LastSeen > SEEKER_EXPIRY);
                var opponent = Queue.FirstOrDefault(s => s.Mode == mode && s.Faction != faction);
                if (opponent == null)
                {
                    Queue.Add(new Seeker { Token = token, SelectionData = selection, Faction = faction, PlayerId = decoded.PlayerId, Mode = mode, LastSeen = now });
                    return Task.FromResult(WaitReply());
                }
                Queue.Remove(opponent);
                var game = StartGame(
                    new Seat { Token = opponent.Token, SelectionData = opponent.SelectionData, Faction = opponent.Faction, PlayerId = opponent.PlayerId },
                    new Seat { Token = token, SelectionData = selection, Faction = faction, PlayerId = decoded.PlayerId });
                return Task.FromResult(JoinReply(game));
            }
        }

        /// <summary>
        /// A challenge waits until the challenged player challenges back; the two then play as
        /// if matched. Both poll with MatchPoll while they wait.
        /// </summary>
        Task<Response> CreateChallenge(Request request)
        {
            var token = Token(request);
            var body = ParseBody(request);
            if (token == null || body == null)
            {
                return Task.FromResult(Errors.Reply(400, Errors.INVALID_PARAMETER, "needs an Authorization header and a JSON body"));
            }
            var selection = Text(body, PvPDataKey.SelectionData);
            var opponentPlayerId = Text(body, PvPDataKey.OtherPlayerId);
            SelectionData decoded;
            try
            {
                decoded = SelectionData.FromBase64(selection);
            }
            catch (FormatException e)
            {
                return Task.FromResult(Errors.Reply(400, Errors.INVALID_PARAMETER, "selection data: " + e.Message));
            }
            if (!decoded.HasValidMainDeck(DECK_SIZE, MAX_COPIES))
            {
                return Task.FromResult(TypedReply(PvpResponseType.INVALID_DECK));
            }
            lock (Lock)
            {
                Challenges.RemoveAll(c => c.Token == token);
                Queue.RemoveAll(s => s.Token == token);
                var other = Challenges.FirstOrDefault(c => c.PlayerId == opponentPlayerId && c.OpponentPlayerId == decoded.PlayerId);
                if (other == null)
                {
                    Challenges.Add(new Challenge { Token = token, SelectionData = selection, Faction = decoded.Faction, PlayerId = decoded.PlayerId, OpponentPlayerId = opponentPlayerId });
                    return Task.FromResult(WaitReply());
                }
                Challenges.Remove(other);
                var game = StartGame(
                    new Seat { Token = other.Token, SelectionData = other.SelectionData, Faction = other.Faction, PlayerId = other.PlayerId },
                    new Seat { Token = token, SelectionData = selection, Faction = decoded.Faction, PlayerId = decoded.PlayerId });
                return Task.FromResult(JoinReply(game));
            }
        }

        /// <summary>
        /// Called under the lock.
        /// </summary>
        Game StartGame(Seat first, Seat second)
        {
            var game = new Game
            {
                Ticket = Guid.NewGuid().ToString("N"),
                Seats = new[] { first, second }
            };
            Games[game.Ticket] = game;
            PendingJoins[first.Token] = game;
            PendingJoins[second.Token] = game;
            return game;
        }

        static Response WaitReply()
        {
            return Reply(new JObject
            {
                [PvPDataKey.Type] = PvpResponseType.WAITING_FOR_MATCH,
                [PvPDataKey.WaitTime] = POLL_WAIT_SECONDS
            });
        }

        static Response JoinReply(Game game)
        {
            return Reply(new JObject
            {
                [PvPDataKey.Type] = PvpResponseType.JOIN_MATCH,
                [PvPDataKey.GameId] = game.Ticket
            });
        }

        /// <summary>
        /// Held until both players of the game are present; then each gets the other's
        /// selection. A game whose second player does not come in time fails for both.
        /// </summary>
        async Task<Response> ImHere(Request request)
        {
            Game game;
            Seat seat;
            var error = FindSeat(request, out game, out seat);
            if (error != null)
            {
                return error;
            }
            lock (Lock)
            {
                seat.Present = true;
                PendingJoins.Remove(seat.Token);
                if (game.Seats.All(s => s.Present))
                {
                    game.BothPresent.TrySetResult(true);
                }
            }
            var arrived = await Task.WhenAny(game.BothPresent.Task, Task.Delay(IM_HERE_HOLD_MS)).ConfigureAwait(false);
            if (arrived != game.BothPresent.Task)
            {
                lock (Lock)
                {
                    Games.Remove(game.Ticket);
                    foreach (var s in game.Seats)
                    {
                        PendingJoins.Remove(s.Token);
                    }
                }
                return TypedReply(PvpResponseType.MATCH_FAILED);
            }
            return Reply(new JObject
            {
                [PvPDataKey.Type] = PvpResponseType.MATCH_READY,
                [PvPDataKey.GameId] = game.Ticket,
                [PvPDataKey.SelectionData] = game.OpponentOf(seat).SelectionData
            });
        }

        /// <summary>
        /// The game's starting state, built once, so both players start from the same one.
        /// </summary>
        Task<Response> InitGame(Request request)
        {
            Game game;
            Seat seat;
            var error = FindSeat(request, out game, out seat);
            if (error != null)
            {
                return Task.FromResult(error);
            }
            lock (Lock)
            {
                if (game.InitialState == null)
                {
                    var seed = (ulong)Random.Shared.NextInt64(long.MaxValue);
                    game.InitialState = InitialGameState.Build(
                        game.Seats.Select(s => SelectionData.FromBase64(s.SelectionData).Selection).ToArray(),
                        seed).ToString(Formatting.None);
                }
                return Task.FromResult(Response.Json(200, game.InitialState));
            }
        }

        /// <summary>
        /// Queues the play for the opponent as a "Play" message. A play id at or below the last
        /// one taken from this player is a resend and is acknowledged without queuing it again.
        /// </summary>
        Task<Response> Play(Request request)
        {
            Game game;
            Seat seat;
            var error = FindSeat(request, out game, out seat);
            if (error != null)
            {
                return Task.FromResult(error);
            }
            var body = ParseBody(request);
            var playIdText = Text(body, PvPDataKey.PlayId);
            var payload = Text(body, PvPDataKey.Play);
            int playId;
            if (!int.TryParse(playIdText, NumberStyles.Integer, CultureInfo.InvariantCulture, out playId) || string.IsNullOrEmpty(payload))
            {
                return Task.FromResult(Errors.Reply(400, Errors.INVALID_PARAMETER, "a play needs a numeric playId and a payload"));
            }
            lock (Lock)
            {
                if (playId > seat.LastPlayId)
                {
                    seat.LastPlayId = playId;
                    var opponent = game.OpponentOf(seat);
                    opponent.Inbox.Add(new JObject
                    {
                        [PvPDataKey.Type] = PvpResponseType.PLAY,
                        [PvPDataKey.PlayId] = playIdText,
                        [PvPDataKey.Play] = payload
                    });
                    var arrival = opponent.Arrival;
                    opponent.Arrival = NewSignal();
                    arrival.TrySetResult(true);
                }
            }
            return Task.FromResult(Reply(new JObject
            {
                [PvPDataKey.Type] = PvpResponseType.PLAY_RESPONSE,
                [PvPDataKey.PlayId] = playIdText
            }));
        }

        /// <summary>
        /// Answers with the messages after the client's last message id (ids count from 1), held
        /// for up to the poll hold time while there are none. The reply names the id of its last
        /// message under PvPDataKey.LastMessageId.
        /// </summary>
        async Task<Response> Poll(Request request)
        {
            Game game;
            Seat seat;
            var error = FindSeat(request, out game, out seat);
            if (error != null)
            {
                return error;
            }
            long lastMessageId;
            if (!long.TryParse(Text(ParseBody(request), PvPDataKey.LastMessageId), NumberStyles.Integer, CultureInfo.InvariantCulture, out lastMessageId) || lastMessageId < 0)
            {
                return Errors.Reply(400, Errors.INVALID_PARAMETER, "a poll needs the last message id");
            }
            var deadline = Task.Delay(PollHoldMs);
            while (true)
            {
                Task arrival;
                lock (Lock)
                {
                    if (seat.Inbox.Count > lastMessageId || deadline.IsCompleted)
                    {
                        var messages = new JArray(seat.Inbox.Skip((int)Math.Min(lastMessageId, seat.Inbox.Count)));
                        return Reply(new JObject
                        {
                            [PvPDataKey.Type] = PvpResponseType.PVP_MESSAGES,
                            [PvPDataKey.Messages] = messages,
                            [PvPDataKey.LastMessageId] = Math.Max(lastMessageId, seat.Inbox.Count).ToString(CultureInfo.InvariantCulture)
                        });
                    }
                    arrival = seat.Arrival.Task;
                }
                await Task.WhenAny(arrival, deadline).ConfigureAwait(false);
            }
        }

        Response FindSeat(Request request, out Game game, out Seat seat)
        {
            seat = null;
            var token = Token(request);
            var ticket = Text(ParseBody(request) ?? new JObject(), PvPDataKey.GameId);
            lock (Lock)
            {
                if (ticket == null || !Games.TryGetValue(ticket, out game))
                {
                    game = null;
                    return Errors.Reply(404, Errors.INVALID_PARAMETER, "no game " + ticket);
                }
                seat = token == null ? null : game.SeatOf(token);
            }
            if (seat == null)
            {
                return Errors.Reply(403, Errors.INVALID_PARAMETER, "not a player of game " + ticket);
            }
            return null;
        }
    }
}
