using System;
using System.Collections.Generic;
using BravoNor.Core.Data;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Utilities;

namespace BravoNor.Core.Services
{
    /// <summary>
    /// Builds the opening state of a match on this client: the turn counter, the node's lanes,
    /// and for each side a player entity made from the node's parameters for that side, with its
    /// hero, its deck (placed at random when the deck is shuffled at the start), hand and
    /// superpower pool. The deck the node forces wins over the selection's; the selection's hero
    /// wins over the node's.
    /// </summary>
    public class LocalGameInitializerService : GameInitializerService
    {
        /// <summary>
        /// Every dependency is injected and only read here; the setters exist for the injector.
        /// </summary>
        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public NodeDataService NodeDataService { private get; set; }

        [Inject]
        public DeckDataService DeckDataService { private get; set; }

        [Inject]
        public BravoNor.Game.ConfigurableDeckDataService ConfigurableDeckDataService { private get; set; }

        [Inject]
        public HeroDataService HeroDataService { private get; set; }

        [Inject]
        public CardEntityFactory CardEntityFactory { private get; set; }

        [Inject]
        public DeckModifier DeckModifier { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        public event Action<GameInitializationData> OnSuccess;

        public event Action OnFailure;

        /// <summary>
        /// Exactly one of OnSuccess or OnFailure fires. Any exception while building is logged and
        /// reported as failure, and entities created before it stay in the model.
        /// </summary>
        public void InitializeGame(PlayerSelectionData player, PlayerSelectionData opponent, string nodeId)
        {
            GameInitializationData data;
            try
            {
                NodeConfig node = NodeDataService.GetNode(nodeId);
                data = new GameInitializationData();
                // Turns count from 1.
                Model.CreateEntity().AddComponent<TurnCounter>().Count = 1;
                AddLanes(node.BoardConfig);
                // PlayerIds lists the player first, then the opponent.
                data.PlayerIds.Add(AddPlayer(player, node.PlayerConfig));
                data.PlayerIds.Add(AddPlayer(opponent, node.OpponentConfig));
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("Game initialization failed: " + e);
                if (OnFailure != null)
                {
                    OnFailure();
                }
                return;
            }
            if (OnSuccess != null)
            {
                OnSuccess(data);
            }
        }

        private void AddLanes(BoardConfig board)
        {
            for (int i = 0; i < board.LaneEntries.Count; i++)
            {
                Entity lane = Model.CreateEntity();
                // CombatOrderIndex follows the order of the board's lane entries, from 0.
                lane.AddComponent<Lane>().CombatOrderIndex = i;
                switch (board.LaneEntries[i].LaneType)
                {
                    case LaneType.Highground:
                        lane.AddComponent<HighgroundTerrain>();
                        break;
                    case LaneType.Water:
                        lane.AddComponent<WaterTerrain>();
                        break;
                    // Any other lane type, None included, becomes grass, so every lane has a
                    // terrain.
                    default:
                        lane.AddComponent<GrassTerrain>();
                        break;
                }
            }
        }

        private PlayerIdData AddPlayer(PlayerSelectionData selection, PlayerConfig config)
        {
            PlayerParameters parameters = config.Parameters;
            Entity player = Model.CreateEntity();
            player.AddComponent<Player>();
            // Any faction other than Plants, All included, makes a zombie player.
            if (parameters.Faction == FactionType.Plants)
            {
                player.AddComponent<Plants>();
            }
            else
            {
                player.AddComponent<Zombies>();
            }
            PlayerIdData idData = player.AddComponent<PlayerIdData>();
            idData.PlayerId = selection.PlayerId;
            idData.EntityId = player.Id;

            player.AddComponent<Health>().MaxHealth.BaseValue = parameters.InitialHealth;
            AddSun(player.AddComponent<SunCounter>(), parameters.InitialSunCount);
            DrawConfig draws = player.AddComponent<DrawConfig>();
            draws.InitialDrawsFromDeck = parameters.InitialCardsToDrawFromDeck;
            draws.InitialDrawsFromSuperpowerPool = parameters.InitialCardsToDrawFromSuperpowerPool;
            draws.NumToDrawFromDeckPerTurn = parameters.NumCardsToDrawPerTurn;
            // A player mulligans only when the node allows it and the selection can.
            if (parameters.MulliganAtStartOfGame && selection.CanMulligan)
            {
                player.AddComponent<Mulligan>();
            }
            if (parameters.DiesWhenDrawingOnEmpty)
            {
                player.AddComponent<DiesWhenDrawingOnEmpyDeck>();
            }
            if (parameters.HasTimedTurns)
            {
                player.AddComponent<TurnTimer>();
            }
            SuperBlocker blocker = player.AddComponent<SuperBlocker>();
            blocker.MeterMax = parameters.BlockMeterMax;
            blocker.HealthThreshold = parameters.SuperBlockHealthThreshold;
            blocker.SuperBlockTable = parameters.SuperBlockTable;

            // An empty selection hero falls back to the node's hero.
            string heroId = string.IsNullOrEmpty(selection.HeroId) ? config.HeroId : selection.HeroId;
            HeroConfig hero = HeroDataService.GetHero(heroId);
            Hero heroComponent = player.AddComponent<Hero>();
            heroComponent.Guid = heroId;
            // With no hero config the asset id comes from the selection, and superpowers come only
            // from the deck's override list.
            heroComponent.AssetId = hero == null ? selection.HeroAssetId : hero.AssetId;

            Entity hand = Model.CreateEntity();
            hand.AddComponent<Hand>().MaxCards = parameters.MaxHandSize;
            player.AddComponent<HandAssociation>().HandEntityId = hand.Id;

            DeckData deckData = GetDeck(selection, config);
            Entity deck = Model.CreateEntity();
            Deck deckComponent = deck.AddComponent<Deck>();
            deckComponent.MinimumSize = parameters.MinimumDeckSize;
            deckComponent.ShuffleAtStartOfGame = parameters.ShuffleDeckAtStartOfGame;
            deck.AddComponent<OrderedCardPool>();
            player.AddComponent<DeckAssociation>().DeckEntityId = deck.Id;
            // Shuffled decks place each card at random; otherwise cards go to the bottom in list
            // order.
            DeckPosition position = parameters.ShuffleDeckAtStartOfGame ? DeckPosition.Random : DeckPosition.Bottom;
            foreach (int guid in deckData.MainDeckCardIds)
            {
                Entity card = CreateCard(guid, player);
                DeckModifier.AddCardToPosition(card.Id, deck.Id, position);
            }

            // A non-empty override list replaces the hero's superpowers. Without a hero config the
            // override list is used even when empty.
            List<int> superpowers = deckData.SuperpowerOverrideCardIds.Count > 0 || hero == null
                ? deckData.SuperpowerOverrideCardIds
                : hero.SuperpowerCardIds;
            Entity pool = Model.CreateEntity();
            pool.AddComponent<SuperpowerPool>().ShuffleAtStartOfGame = parameters.ShuffleSuperpowerPoolAtStartOfGame;
            OrderedCardPool poolCards = pool.AddComponent<OrderedCardPool>();
            player.AddComponent<SuperpowerPoolAssociation>().SuperpowerPoolEntityId = pool.Id;
            foreach (int guid in superpowers)
            {
                Entity card = CreateCard(guid, player);
                // Adds the pool element marker only if the card does not already carry it.
                card.GetOrAddComponent<SuperpowerPoolElement>();
                poolCards.CardIds.Add(card.Id);
            }
            return idData;
        }

        private Entity CreateCard(int guid, Entity player)
        {
            Entity card = CardEntityFactory.CreateCardEntity(guid);
            if (card == null)
            {
                // Missing card data aborts the whole initialization through the catch in
                // InitializeGame.
                throw new InvalidOperationException("no card data for guid " + guid);
            }
            PlayerUtils.AssociateCardsWithPlayer(player, new List<Entity> { card });
            return card;
        }

        /// <summary>
        /// The deck the node forces; else the cards the selection carries (a PvP selection's
        /// deck), else the deck the player selected: a shipped deck or one of the player's own.
        /// </summary>
        private DeckData GetDeck(PlayerSelectionData selection, PlayerConfig config)
        {
            // The selection's own cards are used only when the node forces no deck and the main
            // deck holds at least one card.
            if (string.IsNullOrEmpty(config.DeckId) && GetCards(selection, PlayerSelectionData.MainDeckKey).Count > 0)
            {
                return new DeckData
                {
                    DeckName = selection.DeckName,
                    MainDeckCardIds = GetCards(selection, PlayerSelectionData.MainDeckKey),
                    SuperpowerOverrideCardIds = GetCards(selection, PlayerSelectionData.SuperDeckKey),
                };
            }
            string deckId = string.IsNullOrEmpty(config.DeckId) ? selection.DeckId : config.DeckId;
            try
            {
                return DeckDataService.GetDeck(deckId);
            }
            catch (BravoNor.Game.MissingDeckException)
            {
                // Only a MissingDeckException falls back to the configurable decks; any other
                // error propagates.
                return ConfigurableDeckDataService.GetDeck(deckId);
            }
        }

        /// <summary>
        /// The selection's own cards of that part of the deck (guid to copies).
        /// </summary>
        private static List<int> GetCards(PlayerSelectionData selection, string key)
        {
            List<int> guids = new List<int>();
            Dictionary<int, int> counts;
            if (selection.Deck == null || !selection.Deck.TryGetValue(key, out counts))
            {
                return guids;
            }
            // Example: {7: 2, 9: 1} gives 7, 7, 9, in the dictionary's enumeration order.
            foreach (KeyValuePair<int, int> entry in counts)
            {
                for (int i = 0; i < entry.Value; i++)
                {
                    guids.Add(entry.Key);
                }
            }
            return guids;
        }

        /// <summary>
        /// The first turn's sun; from then on the sun system gives each turn its own.
        /// </summary>
        private void AddSun(SunCounter counter, int initialSun)
        {
            IntModifier sun = Instances.Acquire<IntModifier>();
            sun.OriginalAmount = initialSun;
            // The modifier lasts until end of turn and joins the turn-count group of the sun
            // counter.
            sun.AdditiveAmount = initialSun;
            sun.Duration = EffectDuration.EndOfTurn;
            sun.GroupId = SunCounter.TURN_COUNT_GROUP_ID;
            counter.Amount.AddModifier(sun);
        }
    }
}
