// Stand-in for the game's player-data servers: inventory, user and deck sync, crafting and quests, kept in memory
// per player (the Authorization header names the player). Card prices come from the shipped card list
// (004_BravoNor/Resources/DataAssets/Cards/cards.json, or --cards FILE); the quests it hands out come
// from --quests FILE ({"Quests": [{"Id": ..., "Rewards": {"gems": N}}]}, e.g. Content/Quests.json), none
// without it. A player's active quests are the offered ones, in order, that the player has not completed or
// refreshed away, as many as the client asks for, and those the quests cheat names; synced progress adds up per
// quest event. A sync batch that comes again (the same X-Pvzh-Sync-Guid) is answered without being applied twice.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using BravoNor.Crafting;
using BravoNor.Engine.Data;
using BravoNor.Inventory;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public class PlayerDataServer
    {
        public const string CARDS_PATH = "004_BravoNor/Resources/DataAssets/Cards/cards.json";

        class CardPrice
        {
            public int Buy;
            public int Sell;
        }

        class PlayerData
        {
            public PlayerInventory Inventory = new PlayerInventory();
            public readonly JObject User = new JObject { { "TagCounters", new JObject() }, { "NamedDates", new JObject() } };
            public readonly HashSet<string> CompletedQuests = new HashSet<string>();
            public readonly HashSet<string> RefreshedQuests = new HashSet<string>();
            public readonly List<string> ActiveQuests = new List<string>();
            public readonly Dictionary<string, List<int>> QuestProgress = new Dictionary<string, List<int>>();
            public long NextQuestAvailable;
            public readonly HashSet<string> AppliedBatches = new HashSet<string>();
            public readonly PlayerDeckCollection Decks = new PlayerDeckCollection();
        }

        readonly Dictionary<int, CardPrice> Prices = new Dictionary<int, CardPrice>();
        readonly List<IndividualQuest> OfferedQuests = new List<IndividualQuest>();
        readonly Dictionary<string, PlayerData> Players = new Dictionary<string, PlayerData>();
        readonly PlayerInventoryDtoTranslator Translator = new PlayerInventoryDtoTranslator();
        readonly object Lock = new object();

        /// <summary>
        /// The packs granted for purchases, drawn against the player's inventory.
        /// </summary>
        public readonly PackContents Packs;

        public PlayerDataServer(string cardsFile, string questsFile)
        {
            var cards = JArray.Parse(File.ReadAllText(cardsFile ?? FindShippedCards()));
            Packs = new PackContents(cards);
            foreach (JObject card in cards)
            {
                Prices[(int)card["Id"]] = new CardPrice
                {
                    Buy = (int?)card["CraftingBuy"] ?? 0,
                    Sell = (int?)card["CraftingSell"] ?? 0
                };
            }
            if (questsFile != null)
            {
                OfferedQuests.AddRange(JsonConvert.DeserializeObject<AwardedQuests>(File.ReadAllText(questsFile)).Quests);
            }
        }

        static string FindShippedCards()
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, CARDS_PATH)))
            {
                dir = dir.Parent;
            }
            if (dir == null)
            {
                throw new FileNotFoundException("no " + CARDS_PATH + " above " + AppContext.BaseDirectory + "; pass --cards FILE");
            }
            return Path.Combine(dir.FullName, CARDS_PATH);
        }

        public void Register(HttpServer server)
        {
            server.Route("/v1/inventory/sync", SyncInventory);
            server.Route("/v1/user/sync", SyncUser);
            server.Route("/v1/inventory/clearUnviewedPacks", ClearUnviewedPacks);
            server.Route("/v1/craftBuy", request => Craft(request, true));
            server.Route("/v1/craftSell", request => Craft(request, false));
            server.Route("/v1/decks/sync", SyncDecks);
            server.Route("/v1/getActiveQuests", GetActiveQuests);
            server.Route("/v1/progressQuests", ProgressQuests);
            server.RoutePrefix("/v1/quest/", QuestAction);
            server.Route("/v1/cheat", QuestCheat);
        }

        PlayerData Player(Request request)
        {
            string key = request.Headers("Authorization") ?? string.Empty;
            PlayerData player;
            if (!Players.TryGetValue(key, out player))
            {
                player = new PlayerData();
                Players[key] = player;
            }
            return player;
        }

        /// <summary>
        /// Runs a change on the stored inventory of the request's player (the purchase endpoints
        /// grant and spend through it).
        /// </summary>
        public T ChangeInventory<T>(Request request, Func<PlayerInventory, T> change)
        {
            lock (Lock)
            {
                return change(Player(request).Inventory);
            }
        }

        static Response Ok(object body)
        {
            return Response.Json(200, JsonConvert.SerializeObject(body));
        }

        /// <summary>
        /// The posted inventory holds the changes since the last sync: they are added to the stored
        /// inventory, and the whole stored inventory is the answer.
        /// </summary>
        Task<Response> SyncInventory(Request request)
        {
            var delta = Translator.FromDto(JsonConvert.DeserializeObject<PlayerInventoryDto>(request.Body));
            lock (Lock)
            {
                var player = Player(request);
                var stored = player.Inventory;
                if (NewBatch(request, player))
                {
                    foreach (var card in delta.Cards)
                    {
                        int owned;
                        stored.Cards.TryGetValue(card.Key, out owned);
                        stored.Cards[card.Key] = Math.Max(0, owned + card.Value);
                    }
                    foreach (var hero in delta.Heroes)
                    {
                        stored.Heroes[hero.Key] = hero.Value;
                    }
                    stored.GemsEarned += delta.GemsEarned;
                    stored.GemsPurchased += delta.GemsPurchased;
                    stored.SilverAcquired += delta.SilverAcquired;
                    stored.SilverSpent += delta.SilverSpent;
                    stored.Sparks += delta.Sparks;
                    if (stored.InstallDate == 0)
                    {
                        // The first sync dates the install (Unix seconds) unless the client brings a date.
                        stored.InstallDate = delta.InstallDate != 0 ? delta.InstallDate : DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                    }
                    stored.UnopenedBoosterPacks.AddRange(delta.UnopenedBoosterPacks);
                }
                return Task.FromResult(Ok(Translator.ToDto(stored)));
            }
        }

        /// <summary>
        /// The posted user holds the changes since the last sync: tag counters are added to the stored
        /// ones; a named date replaces the stored one by its group's rule (the highest, the lowest, or
        /// only when none is stored); the whole stored user is the answer.
        /// </summary>
        Task<Response> SyncUser(Request request)
        {
            var delta = JObject.Parse(request.Body);
            lock (Lock)
            {
                var player = Player(request);
                var stored = player.User;
                if (NewBatch(request, player))
                {
                    var counters = (JObject)stored["TagCounters"];
                    foreach (var tag in (JObject)delta["TagCounters"] ?? new JObject())
                    {
                        counters[tag.Key] = ((int?)counters[tag.Key] ?? 0) + (int)tag.Value;
                    }
                    var dates = (JObject)stored["NamedDates"];
                    foreach (var group in (JObject)delta["NamedDates"] ?? new JObject())
                    {
                        var storedGroup = (JObject)dates[group.Key] ?? (JObject)(dates[group.Key] = new JObject());
                        foreach (var date in (JObject)group.Value)
                        {
                            long value = (long)date.Value;
                            long? old = (long?)storedGroup[date.Key];
                            if (old == null
                                || (group.Key == "HighestValueInUtcTimestampFormat" && value > old)
                                || (group.Key == "LowestValueInUtcTimestampFormat" && value < old))
                            {
                                storedGroup[date.Key] = value;
                            }
                        }
                    }
                }
                return Task.FromResult(Response.Json(200, stored.ToString(Formatting.None)));
            }
        }

        Task<Response> ClearUnviewedPacks(Request request)
        {
            lock (Lock)
            {
                Player(request).Inventory.UnopenedBoosterPacks.Clear();
            }
            return Task.FromResult(Response.Json(200, string.Empty));
        }

        /// <summary>
        /// A buy spends the card's buy price per copy and is refused when the sparks fall short; a
        /// sell needs the copies and gives the sell price per copy.
        /// </summary>
        Task<Response> Craft(Request request, bool buy)
        {
            var dto = JsonConvert.DeserializeObject<CraftCardDto>(request.Body);
            CardPrice price;
            if (dto == null || dto.amount <= 0 || !Prices.TryGetValue(dto.cardId, out price))
            {
                return Task.FromResult(Errors.Reply(400, Errors.INVALID_PARAMETER, "unknown card or bad amount"));
            }
            lock (Lock)
            {
                var inventory = Player(request).Inventory;
                int owned;
                inventory.Cards.TryGetValue(dto.cardId, out owned);
                var result = new CraftCardResponseDto();
                if (buy)
                {
                    result.sparksSpent = price.Buy * dto.amount;
                    if (price.Buy <= 0 || result.sparksSpent > inventory.Sparks)
                    {
                        return Task.FromResult(Errors.Reply(400, Errors.INVALID_PARAMETER, "not enough sparks"));
                    }
                    inventory.Cards[dto.cardId] = owned + dto.amount;
                }
                else
                {
                    result.sparksGained = price.Sell * dto.amount;
                    if (price.Sell <= 0 || owned < dto.amount)
                    {
                        return Task.FromResult(Errors.Reply(400, Errors.INVALID_PARAMETER, "not enough copies"));
                    }
                    inventory.Cards[dto.cardId] = owned - dto.amount;
                }
                inventory.Sparks += result.sparksGained - result.sparksSpent;
                return Task.FromResult(Ok(result));
            }
        }

        /// <summary>
        /// The posted decks are the changes since the last sync, in order: a deck of an id alone is
        /// deleted, any other replaces the stored deck of its id or is added; the whole stored
        /// collection is the answer.
        /// </summary>
        Task<Response> SyncDecks(Request request)
        {
            var delta = JsonConvert.DeserializeObject<PlayerDeckCollection>(request.Body);
            lock (Lock)
            {
                var player = Player(request);
                if (NewBatch(request, player))
                {
                    foreach (var deck in delta.Decks)
                    {
                        player.Decks.Decks.RemoveAll(stored => stored.Id == deck.Id);
                        bool deleted = deck.Cards.Count == 0 && deck.HeroId == null && deck.Name == null && deck.Theme == null;
                        if (!deleted)
                        {
                            player.Decks.Decks.Add(deck);
                        }
                    }
                }
                return Task.FromResult(Ok(player.Decks));
            }
        }

        // Called under the lock: false for a batch applied already.
        static bool NewBatch(Request request, PlayerData player)
        {
            string batch = request.Headers("X-Pvzh-Sync-Guid");
            return string.IsNullOrEmpty(batch) || player.AppliedBatches.Add(batch);
        }

        /// <summary>
        /// The player's active quests, topped up to as many as asked for.
        /// </summary>
        Task<Response> GetActiveQuests(Request request)
        {
            var asked = JObject.Parse(string.IsNullOrEmpty(request.Body) ? "{}" : request.Body);
            int max = (int?)asked["maxQuests"] ?? OfferedQuests.Count;
            lock (Lock)
            {
                var player = Player(request);
                FillActiveQuests(player, max);
                return Task.FromResult(Ok(ActiveQuests(player)));
            }
        }

        // Called under the lock.
        void FillActiveQuests(PlayerData player, int max)
        {
            foreach (var quest in OfferedQuests)
            {
                if (player.ActiveQuests.Count < max && !player.ActiveQuests.Contains(quest.Id)
                    && !player.CompletedQuests.Contains(quest.Id) && !player.RefreshedQuests.Contains(quest.Id))
                {
                    player.ActiveQuests.Add(quest.Id);
                }
            }
        }

        // Called under the lock: the active quests with their progress.
        AwardedQuests ActiveQuests(PlayerData player)
        {
            var answer = new AwardedQuests { NextAvailable = player.NextQuestAvailable };
            foreach (string id in player.ActiveQuests)
            {
                var quest = OfferedQuests.Find(q => q.Id == id).Clone();
                List<int> progress;
                if (player.QuestProgress.TryGetValue(id, out progress))
                {
                    quest.Progress.AddRange(progress);
                }
                answer.Quests.Add(quest);
            }
            return answer;
        }

        /// <summary>
        /// The posted progress is what each quest's events gained since the last sync; it is added
        /// to the stored progress of the player's active quests, and the active quests are the answer.
        /// </summary>
        Task<Response> ProgressQuests(Request request)
        {
            var delta = JsonConvert.DeserializeObject<QuestProgressDto>(request.Body);
            lock (Lock)
            {
                var player = Player(request);
                if (NewBatch(request, player))
                {
                    foreach (var quest in delta.QuestProgress)
                    {
                        if (!player.ActiveQuests.Contains(quest.QuestId))
                        {
                            continue;
                        }
                        List<int> stored;
                        if (!player.QuestProgress.TryGetValue(quest.QuestId, out stored))
                        {
                            stored = new List<int>();
                            player.QuestProgress[quest.QuestId] = stored;
                        }
                        for (int i = 0; i < quest.Progress.Count; i++)
                        {
                            if (stored.Count <= i)
                            {
                                stored.Add(0);
                            }
                            stored[i] += quest.Progress[i];
                        }
                    }
                }
                return Task.FromResult(Ok(ActiveQuests(player)));
            }
        }

        /// <summary>
        /// The quests cheat, "/v1/cheat?questId={id}&minutesTillNext={n}" (questId may be left out):
        /// the offered quest named becomes one of the player's active quests, the next quest comes n
        /// minutes from now, and the active quests are the answer.
        /// </summary>
        Task<Response> QuestCheat(Request request)
        {
            string questId = request.Query("questId");
            var quest = OfferedQuests.Find(q => q.Id == questId);
            if (questId != null && quest == null)
            {
                return Task.FromResult(Errors.Reply(404, Errors.INVALID_PARAMETER, "no such quest"));
            }
            lock (Lock)
            {
                var player = Player(request);
                if (quest != null && !player.ActiveQuests.Contains(quest.Id))
                {
                    player.CompletedQuests.Remove(quest.Id);
                    player.ActiveQuests.Add(quest.Id);
                }
                player.NextQuestAvailable = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + long.Parse(request.Query("minutesTillNext")) * 60000;
                return Task.FromResult(Ok(ActiveQuests(player)));
            }
        }

        /// <summary>
        /// "/v1/quest/{id}/complete" grants the quest's gems once (the next inventory sync carries
        /// them); "/v1/quest/{id}/refresh" sets an active quest aside for the next offered one and
        /// answers the active quests.
        /// </summary>
        Task<Response> QuestAction(Request request)
        {
            string[] parts = request.Path.Substring("/v1/quest/".Length).Split('/');
            var quest = OfferedQuests.Find(q => q.Id == parts[0]);
            if (parts.Length != 2 || (parts[1] != "complete" && parts[1] != "refresh") || quest == null)
            {
                return Task.FromResult(Errors.Reply(404, Errors.INVALID_PARAMETER, "no such quest"));
            }
            lock (Lock)
            {
                var player = Player(request);
                if (parts[1] == "refresh")
                {
                    if (!player.ActiveQuests.Remove(quest.Id))
                    {
                        return Task.FromResult(Errors.Reply(400, Errors.INVALID_PARAMETER, "quest not active"));
                    }
                    player.RefreshedQuests.Add(quest.Id);
                    player.QuestProgress.Remove(quest.Id);
                    FillActiveQuests(player, player.ActiveQuests.Count + 1);
                    return Task.FromResult(Ok(ActiveQuests(player)));
                }
                if (!player.CompletedQuests.Add(quest.Id))
                {
                    return Task.FromResult(Errors.Reply(400, Errors.INVALID_PARAMETER, "quest already completed"));
                }
                player.ActiveQuests.Remove(quest.Id);
                player.QuestProgress.Remove(quest.Id);
                player.Inventory.GemsEarned += quest.Rewards.gems;
            }
            return Task.FromResult(Response.Json(200, string.Empty));
        }
    }
}
