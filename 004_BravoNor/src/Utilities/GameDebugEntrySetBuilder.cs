/*
 * Builds the list of labelled debug-menu entries for a match. Each entry pairs a slash-separated
 * label with a node whose click, toggle or pick callback changes the running game. BuildSet always
 * adds frame-rate, time-scale, opponent-hand and animation-speed entries, then adds either the PvP
 * entry or the PvE cheats, depending on the injected MatchType. The callbacks reach the game
 * through injected services, reading player ids from GameModel and entities from EntityModel.
 * SuperBlockCheatNodeCreator supplies the three super-block nodes and gets its dependencies from
 * the builder's injector when those entries are built.
 */
using System.Collections.Generic;

using UnityEngine;

using BravoNor.Core.Data;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Data;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;
using BravoNor.Cheats;
using BravoNor.Core.Services;

using EntityModel = BravoNor.Engine.EntityModel;
using FactionType = BravoNor.Engine.FactionType;
using Play = BravoNor.Engine.Dtos.Play;
using PlayType = BravoNor.Engine.Dtos.PlayType;
using PlayerUtils = BravoNor.Core.Utilities.PlayerUtils;
using Record = BravoNor.Engine.Record;
using Validator = BravoNor.Core.Utilities.Validator;

namespace BravoNor.Utilities
{
    /// <summary>
    /// Produces label/node pairs; the callbacks hold references to this builder, so its injected
    /// services must stay valid for as long as the nodes can be clicked.
    /// </summary>
    public class GameDebugEntrySetBuilder : DebugEntrySetBuilder
    {
        /// <summary>
        /// Last value chosen on the Show Opponent Hand toggle, handed to the toggle's constructor
        /// so a rebuilt set starts from the previous choice.
        /// </summary>
        private bool IsShowing;

        public GameDebugEntrySetBuilder()
        {
        }

        /// <summary>
        /// Entries are appended in call order: FPS, time, opponent hand, animation timing, then the
        /// match-type-specific group. MatchType must already be injected, because it is read here.
        /// </summary>
        public List<KeyValuePair<string, DebugEntryNode>> BuildSet()
        {
            List<KeyValuePair<string, DebugEntryNode>> set = new List<KeyValuePair<string, DebugEntryNode>>();

            AddFpsEntries(set);

            AddTimeEntries(set);

            AddShowOpponentCardsEntry(set);

            AddAnimationTimingEntries(set);

            // PvE and PvP sets never overlap; a PvP match gets only the Send Horrible Failure
            // entry as its match-specific group.
            if (!MatchType.IsPvp())
            {
                AddPvECheats(set);
            }
            else
            {
                AddPvPCheats(set);
            }

            return set;
        }

        private void AddPvPCheats(List<KeyValuePair<string, DebugEntryNode>> builtSet)
        {
            AddSendHorribleFailure(builtSet);
        }

        /// <summary>
        /// Deck, pick-card and win/lose entries act directly on both players' entities, so they are
        /// only offered outside PvP.
        /// </summary>
        private void AddPvECheats(List<KeyValuePair<string, DebugEntryNode>> builtSet)
        {
            AddSuperblockCheatEntry(builtSet);

            AddLocalPlayerPickNextCardEntry(builtSet);

            AddOpponentPickNextCardEntry(builtSet);

            AddDeckEntries(builtSet);

            AddWinLoseEntries(builtSet);
        }

        /// <summary>
        /// These properties are filled by the injector after construction; the private getters keep
        /// them readable only inside this class.
        /// </summary>
        [Inject]
        public MatchType MatchType { private get; set; }

        [Inject]
        public LocalizationMapper LocMapper { private get; set; }

        [Inject]
        public CardEntityFactory CardEntityFactory { private get; set; }

        [Inject]
        public DeckModifier DeckModifier { private get; set; }

        [Inject]
        public GameModel GameModel { private get; set; }

        [Inject]
        public EntityModel EntityModel { private get; set; }

        [Inject]
        public CardDataProvider CardDataProvider { private get; set; }

        [Inject]
        public ScriptedPlayInitializer ScriptedPlayInitializer { private get; set; }

        [Inject]
        public TurnCountGetter TurnCountGetter { private get; set; }

        [Inject]
        public GameStateUtils GameStateUtils { private get; set; }

        [Inject]
        public ValidatorFactory ValidatorFactory { private get; set; }

        [Inject]
        public BravoNor.Game.ShowCardsInOpponentHandSignal ShowCardsInOpponentHandSignal { private get; set; }

        [Inject]
        public strange.extensions.injector.api.IInjector Injector { private get; set; }

        [Inject]
        public BravoNor.Game.RecordExecutor SignalRecordExecutor { private get; set; }

        [Inject]
        public History History { private get; set; }

        [Inject]
        public HorribleFailureService HorribleFailureService { private get; set; }

        [Inject]
        public DebugConfig DebugConfig { private get; set; }

        private void AddSendHorribleFailure(List<KeyValuePair<string, DebugEntryNode>> builtSet)
        {
            NotifierDebugEntryNode sendHorribleFailureNode = new NotifierDebugEntryNode();
            sendHorribleFailureNode.Clicked.AddListener(SendHorribleFailure);
            PushEntry(builtSet, "PVP/Send Horrible Failure", sendHorribleFailureNode);
        }

        /// <summary>
        /// Wraps a HorribleFailure play for the local player and hands it to
        /// HorribleFailureService.Process.
        /// </summary>
        private void SendHorribleFailure()
        {
            Play systemHorribleFailurePlay = new Play
            {
                PlayerId = GameModel.LocalPlayerId,
                Type = PlayType.HorribleFailure
            };

            HorribleFailureService.Process(systemHorribleFailurePlay);
        }

        /// <summary>
        /// Both entries share RemoveCardsFromDeck; each lambda reads its player id from GameModel
        /// at click time, not at build time.
        /// </summary>
        private void AddDeckEntries(List<KeyValuePair<string, DebugEntryNode>> targetSet)
        {
            NotifierDebugEntryNode zeroMyDeckEntryNode = new NotifierDebugEntryNode();
            zeroMyDeckEntryNode.Clicked.AddListener(() => RemoveCardsFromDeck(GameModel.LocalPlayerId));
            PushEntry(targetSet, "Game/Zero My Deck", zeroMyDeckEntryNode);

            NotifierDebugEntryNode zeroOpponentDeckEntryNode = new NotifierDebugEntryNode();
            zeroOpponentDeckEntryNode.Clicked.AddListener(() => RemoveCardsFromDeck(GameModel.OpponentPlayerId));
            PushEntry(targetSet, "Game/Zero Their Deck", zeroOpponentDeckEntryNode);
        }

        /// <summary>
        /// Removes every card in the player's ordered deck pool one at a time through DeckModifier;
        /// an empty pool does nothing.
        /// </summary>
        private void RemoveCardsFromDeck(int playerId)
        {
            Entity player = EntityModel.GetEntityById(playerId);
            // GetDeckForPlayer returns null when the player has no DeckAssociation, and the next
            // line dereferences the result, so the player must have a deck.
            Entity deck = GetDeckForPlayer(player);
            OrderedCardPool deckPool = deck.GetComponent<OrderedCardPool>();

            // Make a copy of the collection since DeckModifier.RemoveCard will modify the collection.
            List<int> cardIds = new List<int>(deckPool.CardIds);
            foreach (int cardId in cardIds)
            {
                DeckModifier.RemoveCard(cardId, deck.Id);
            }
        }

        private void AddLocalPlayerPickNextCardEntry(List<KeyValuePair<string, DebugEntryNode>> targetSet)
        {
            AddPickNextCardEntry(targetSet, GameModel.LocalPlayerId, AddCardToLocalPlayerDeckListener, "Game/Pick Next Card");
        }

        private void AddOpponentPickNextCardEntry(List<KeyValuePair<string, DebugEntryNode>> targetSet)
        {
            AddPickNextCardEntry(targetSet, GameModel.OpponentPlayerId, AddCardToOpponentDeckListener, "Game/Pick Next Opponent Card");
        }

        /// <summary>
        /// Shared by both pick entries; callbackAction receives the chosen card's data Id from the
        /// node's PickedCardSignal.
        /// </summary>
        private void AddPickNextCardEntry(List<KeyValuePair<string, DebugEntryNode>> targetSet, int playerId,
                System.Action<int> callbackAction, string label)
        {
            // An id of -1 is used as "no such player", and the entry is skipped rather than
            // building a list for a missing entity.
            if (playerId == -1)
            {
                return;
            }

            Entity opponent = EntityModel.GetEntityById(playerId);

            // The pick list holds only cards of this player's faction, sorted by localized name.
            PickCardDebugEntryNode opponentPickSpecificCardEntryNode = new PickCardDebugEntryNode(
                CollateNamesAndGuids(opponent.GetFaction()));
            opponentPickSpecificCardEntryNode.PickedCardSignal.AddListener(callbackAction);
            PushEntry(targetSet, label, opponentPickSpecificCardEntryNode);
        }

        private void AddCardToLocalPlayerDeckListener(int cardGuid)
        {
            AddCardToDeckListener(cardGuid, GameModel.LocalPlayerId);
        }
        private void AddCardToOpponentDeckListener(int cardGuid)
        {
            AddCardToDeckListener(cardGuid, GameModel.OpponentPlayerId);
        }

        /// <summary>
        /// Creates a new card entity from the picked data Id and puts it on top of the player's
        /// deck. It then queues it as a scripted play for the next turn if it can be played.
        /// </summary>
        private void AddCardToDeckListener(int cardGuid, int playerId)
        {
            Entity player = EntityModel.GetEntityById(playerId);
            Entity deck = GetDeckForPlayer(player);

            Entity card = CardEntityFactory.CreateCardEntity(cardGuid);
            // The new card is associated with the player before it enters the deck, so later
            // ownership lookups find it.
            PlayerUtils.AssociateCardsWithPlayer(player, new List<Entity> { card });

            DeckModifier.AddCardToPosition(card.Id, deck.Id, DeckPosition.Top);

            // The force-play validator decides which plays GetValidPlaysForCard returns for the
            // new card.
            Validator cardIsValidToBePlayedValidator = ValidatorFactory.CreateForceToPlayCardValidator();

            PoolableList<Play> validPlaysForScriptedCard = GameStateUtils.GetValidPlaysForCard(playerId, card.Id, cardIsValidToBePlayedValidator);

            // The null-conditional makes a null list compare as false, so a null list and an empty
            // list both skip scheduling.
            if (validPlaysForScriptedCard?.Count > 0)
            {
                // Only the first valid play's OrderInTargetLocation is used, along with the
                // current turn count from TurnCountGetter.
                ScriptedPlayInitializer.AddScriptedPlayCardForNextTurn(cardGuid, validPlaysForScriptedCard[0].OrderInTargetLocation,
                    TurnCountGetter.GetTurnCount(), false);
            }
        }
        
        /// <summary>
        /// Maps every card of the faction to (localized name, data Id). For example, cards named
        /// "banana" and "Apple" come out as "Apple" then "banana".
        /// </summary>
        private List<KeyValuePair<string, int>> CollateNamesAndGuids(FactionType faction)
        {
            List<CardData> allCards = new List<CardData>();
            CardDataProvider.GetAllCards(allCards);

            // Capacity is allCards.Count, an upper bound, since the faction filter can only shrink
            // the list.
            List<KeyValuePair<string, int>> namesAndGuids = new List<KeyValuePair<string, int>>(allCards.Count);
            foreach (CardData cardDatum in allCards)
            {
                if (cardDatum.Faction != faction)
                {
                    continue;
                }

                string prefabName = cardDatum.PrefabName;
                // The name is looked up from the prefab name and then translated, so the pick list
                // shows the current language.
                string locName = LocMapper.TranslateString(BravoNor.Game.CardTextConstants.GetName(prefabName));
                namesAndGuids.Add(new KeyValuePair<string, int>(locName, cardDatum.Id));
            }

            namesAndGuids.Sort(CompareNames);

            return namesAndGuids;
        }

        /// <summary>
        /// Ordinal case-insensitive comparison keeps the sort order independent of the device
        /// culture.
        /// </summary>
        private static int CompareNames(KeyValuePair<string, int> a, KeyValuePair<string, int> b)
        {
            return string.Compare(a.Key, b.Key, System.StringComparison.OrdinalIgnoreCase);
        }

        private Entity GetDeckForPlayer(Entity player)
        {
            DeckAssociation deckAssociation = player.GetComponent<DeckAssociation>();
            // Returns null instead of throwing when there is no DeckAssociation; callers here
            // dereference the result without checking.
            return deckAssociation == null ? null : EntityModel.GetEntityById(deckAssociation.DeckEntityId);
        }

        private void AddWinLoseEntries(ICollection<KeyValuePair<string, DebugEntryNode>> targetSet)
        {
            NotifierDebugEntryNode winNode = new NotifierDebugEntryNode();
            winNode.Clicked.AddListener(WinGameListener);
            PushEntry(targetSet, "Game/  WinGame", winNode);

            NotifierDebugEntryNode loseNode = new NotifierDebugEntryNode();
            loseNode.Clicked.AddListener(LoseGameListener);
            PushEntry(targetSet, "Game/ LoseGame", loseNode);
        }

        /// <summary>
        /// Winning is done by losing the opponent: a LoseRecord targets the opponent id. It is
        /// added to History before it is executed.
        /// </summary>
        private void WinGameListener()
        {
            LoseRecord loseRecord = new LoseRecord { TargetId = GameModel.OpponentPlayerId };
            History.AddRecord(loseRecord);
            SignalRecordExecutor.Execute(loseRecord);
        }

        /// <summary>
        /// Mirror of WinGameListener with the local player as the LoseRecord target.
        /// </summary>
        private void LoseGameListener()
        {
            LoseRecord loseRecord = new LoseRecord { TargetId = GameModel.LocalPlayerId };
            History.AddRecord(loseRecord);
            SignalRecordExecutor.Execute(loseRecord);
        }

        /// <summary>
        /// Each entry sets Time.timeScale, so 0.5x makes game time advance half as fast as real
        /// time; Reset and 1x both set 1.0.
        /// </summary>
        private void AddTimeEntries(ICollection<KeyValuePair<string, DebugEntryNode>> targetSet)
        {
            NotifierDebugEntryNode entryNode1 = new NotifierDebugEntryNode();
            entryNode1.Clicked.AddListener(TimeHalfListener);
            PushEntry(targetSet, "Game/Time/0.5x", entryNode1);

            NotifierDebugEntryNode entryNode2 = new NotifierDebugEntryNode();
            entryNode2.Clicked.AddListener(TimeOneListener);
            PushEntry(targetSet, "Game/Time/1x", entryNode2);

            NotifierDebugEntryNode entryNode3 = new NotifierDebugEntryNode();
            entryNode3.Clicked.AddListener(TimeTwoListener);
            PushEntry(targetSet, "Game/Time/2x", entryNode3);

            NotifierDebugEntryNode entryNode4 = new NotifierDebugEntryNode();
            entryNode4.Clicked.AddListener(TimeThreeListener);
            PushEntry(targetSet, "Game/Time/3x", entryNode4);

            NotifierDebugEntryNode entryNodeReset = new NotifierDebugEntryNode();
            entryNodeReset.Clicked.AddListener(TimeResetListener);
            PushEntry(targetSet, "Game/Time/Reset", entryNodeReset);
        }

        private void AddFpsEntries(ICollection<KeyValuePair<string, DebugEntryNode>> targetSet)
        {
            AddFpsEntry(10, targetSet);
            AddFpsEntry(13, targetSet);
            AddFpsEntry(15, targetSet);
            AddFpsEntry(30, targetSet);
            AddFpsEntry(60, targetSet);
        }

        /// <summary>
        /// The lambda captures this call's fps argument, so each entry keeps its own value; for
        /// example, the "Game/Max FPS/30" entry sets 30.
        /// </summary>
        private void AddFpsEntry(int fps, ICollection<KeyValuePair<string, DebugEntryNode>> targetSet)
        {
            NotifierDebugEntryNode entryNode = new NotifierDebugEntryNode();
            entryNode.Clicked.AddListener(() =>
            {
                UnityEngine.Application.targetFrameRate = fps;
                // Unity ignores targetFrameRate while vSync is on, so vSync is turned off for the
                // cap to take effect.
                QualitySettings.vSyncCount = 0;
            });
            PushEntry(targetSet, "Game/Max FPS/" + fps, entryNode);
        }

        private void TimeHalfListener()
        {
            UpdateTime(0.5f);
        }

        private void TimeOneListener()
        {
            UpdateTime(1.0f);
        }

        private void TimeTwoListener()
        {
            UpdateTime(2.0f);
        }

        private void TimeThreeListener()
        {
            UpdateTime(3.0f);
        }

        private void TimeResetListener()
        {
            UpdateTime(1.0f);
        }

        /// <summary>
        /// Time.timeScale is global, so the change affects every scaled-time system until another
        /// entry resets it.
        /// </summary>
        private void UpdateTime(float time)
        {
            Time.timeScale = time;
        }

        private void AddShowOpponentCardsEntry(ICollection<KeyValuePair<string, DebugEntryNode>> targetSet)
        {
            // The toggle starts from IsShowing rather than querying the hand view's actual state.
            ToggleDebugEntryNode entryNode = new ToggleDebugEntryNode(IsShowing);
            entryNode.ValueChangedSignal.AddListener(ShowOpponentHandListener);
            PushEntry(targetSet, "Game/Show Opponent Hand", entryNode);
        }

        /// <summary>
        /// Records the value first so the next BuildSet reflects it, then dispatches the signal to
        /// the game.
        /// </summary>
        private void ShowOpponentHandListener(bool show)
        {
            IsShowing = show;
            ShowCardsInOpponentHandSignal.Dispatch(show);
        }

        /// <summary>
        /// All three super-block entries share one creator instance.
        /// </summary>
        private void AddSuperblockCheatEntry(ICollection<KeyValuePair<string, DebugEntryNode>> targetSet)
        {
            SuperBlockCheatNodeCreator cheatCreator = new SuperBlockCheatNodeCreator();
            // The creator is built with new, not by the injector, so Inject must run before its
            // Create methods read GameModel or EntityModel.
            Injector.Inject(cheatCreator);

            PushEntry(targetSet, "Game/SuperBlock/Always Block", cheatCreator.CreateAlwaysBlockCheatEntry());
            PushEntry(targetSet, "Game/SuperBlock/Disabled", cheatCreator.CreateDisableBlockCheatEntry());
            PushEntry(targetSet, "Game/SuperBlock/Reset To Normal", cheatCreator.CreateResetBlockCheatEntry());
        }

        private void AddAnimationTimingEntries(ICollection<KeyValuePair<string, DebugEntryNode>> targetSet)
        {
            // Initial toggle state is read from DebugConfig when the set is built, and
            // ToggleCheatsConfig writes changes straight back to it.
            ToggleDebugEntryNode entryNode = new ToggleDebugEntryNode(DebugConfig.UseFasterAbilityAnimations);
            entryNode.ValueChangedSignal.AddListener(ToggleCheatsConfig);
            PushEntry(targetSet, "Game/Faster Ability Animations", entryNode);
        }

        private void ToggleCheatsConfig(bool value)
        {
            DebugConfig.UseFasterAbilityAnimations = value;
        }

        /// <summary>
        /// Adds to any ICollection with no check for duplicate paths, so two calls with the same
        /// label give two entries.
        /// </summary>
        private static void PushEntry(ICollection<KeyValuePair<string, DebugEntryNode>> targetSet, string path, DebugEntryNode newNode)
        {
            targetSet.Add(new KeyValuePair<string, DebugEntryNode>(path, newNode));
        }
    }

    /// <summary>
    /// Builds the nodes that override or restore each player's SuperBlocker table; it needs
    /// injection before its nodes are clicked.
    /// </summary>
    public class SuperBlockCheatNodeCreator
    {
        public SuperBlockCheatNodeCreator() {}

        [Inject]
        public GameModel GameModel { private get; set; }
        
        [Inject]
        public EntityModel EntityModel { private get; set; }
        
        [Inject]
        public BravoNor.Game.CurrentNodeConfigGrabber NodeGrabber { private get; set; }

        /// <summary>
        /// On click, both players get a table whose single entry passes 100 as the amount.
        /// </summary>
        public DebugEntryNode CreateAlwaysBlockCheatEntry()
        {
            var alwaysBlockCheatDebugNode = new NotifierDebugEntryNode();
            alwaysBlockCheatDebugNode.Clicked.AddListener(() =>
            {
                SetSuperBlockRates(GameModel.LocalPlayerId, 100);
                SetSuperBlockRates(GameModel.OpponentPlayerId, 100);
            });

            return alwaysBlockCheatDebugNode;
        }

        /// <summary>
        /// Same as CreateAlwaysBlockCheatEntry, but the amount is 0.
        /// </summary>
        public DebugEntryNode CreateDisableBlockCheatEntry()
        {
            var alwaysBlockCheatDebugNode = new NotifierDebugEntryNode();
            alwaysBlockCheatDebugNode.Clicked.AddListener(() =>
            {
                SetSuperBlockRates(GameModel.LocalPlayerId, 0);
                SetSuperBlockRates(GameModel.OpponentPlayerId, 0);
            });

            return alwaysBlockCheatDebugNode;
        }

        /// <summary>
        /// On click, restores both players' tables from the current node config.
        /// </summary>
        public DebugEntryNode CreateResetBlockCheatEntry()
        {
            var alwaysBlockCheatDebugNode = new NotifierDebugEntryNode();
            alwaysBlockCheatDebugNode.Clicked.AddListener(ResetSuperBlockRates);

            return alwaysBlockCheatDebugNode;
        }

        /// <summary>
        /// Replaces the player's SuperBlocker table with a fresh one-entry table built from (100,
        /// chargeAmount). The player entity must have a SuperBlocker component.
        /// </summary>
        private void SetSuperBlockRates(int playerId, int chargeAmount)
        {
            // -1 is treated as "no such player", so a missing opponent is skipped.
            if (playerId == -1)
            {
                return;
            }

            Entity player = EntityModel.GetEntityById(playerId);

            SuperBlockTable superBlockTable = new SuperBlockTable();
            superBlockTable.AddEntry(100, chargeAmount);

            SuperBlocker superBlocker = player.GetComponent<SuperBlocker>();
            superBlocker.SuperBlockTable = superBlockTable;
        }

        /// <summary>
        /// Unlike SetSuperBlockRates, there is no -1 check here, so both player ids must resolve to
        /// entities with a SuperBlocker.
        /// </summary>
        private void ResetSuperBlockRates()
        {
            // Player and opponent tables come from separate config sections, PlayerConfig and
            // OpponentConfig.
            var config = NodeGrabber.GrabCurrentConfig();
            var player = EntityModel.GetEntityById(GameModel.LocalPlayerId);
            var ai = EntityModel.GetEntityById(GameModel.OpponentPlayerId);

            player.GetComponent<SuperBlocker>().SuperBlockTable = config.PlayerConfig.Parameters.SuperBlockTable;
            ai.GetComponent<SuperBlocker>().SuperBlockTable = config.OpponentConfig.Parameters.SuperBlockTable;
        }
    }
}
