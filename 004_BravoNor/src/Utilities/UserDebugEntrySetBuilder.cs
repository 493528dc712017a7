using System.Collections.Generic;
using System.Linq;
using BravoNor.Engine.Data;
using BravoNor.Cheats;
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Crafting;
using BravoNor.Decks;
using BravoNor.Engine;
using BravoNor.Game;
using BravoNor.GameOver;
using BravoNor.HeroReward;
using BravoNor.Identity;
using BravoNor.Inventory;
using BravoNor.Progression;
using BravoNor.Quests;
using BravoNor.Application;
using BravoNor.LocalDataStore;
using BravoNor.Common;
using BravoNor.Engine.Utilities;

namespace BravoNor.Utilities
{
    public class UserDebugEntrySetBuilder : DebugEntrySetBuilder
    {
        [Inject]
        public ClearPlayerProgressSignal ClearPlayerProgressSignal { private get; set; }

        [Inject]
        public ClearProgressionNodeProgressSignal ClearProgressionNodeProgressSignal { private get; set; }

        [Inject]
        public GameConfig GameConfig { private get; set; }

        [Inject]
        public ProgressionUtility ProgressionUtility { private get; set; }

        [Inject]
        public PvEProgressTracker PvEProgressTracker { private get; set; }

        [Inject]
        public FeatureUnlockUtils FeatureUnlockUtils { private get; set; }

        [Inject]
        public CustomDeckListProvider CustomDeckListProvider { private get; set; }

        [Inject]
        public NodeDataService NodeDataService { private get; set; }

        [Inject]
        public NodeCardRewardsFactory NodeCardRewardsFactory { private get; set; }

        [Inject]
        public AddCardsToLocalPlayerInventorySignal AddCardsToLocalPlayerInventorySignal { private get; set; }

        [Inject]
        public HeroRewardChoiceConfigBuilder HeroRewardChoiceConfigBuilder { private get; set; }

        [Inject]
        public AddHeroesToLocalPlayerInventorySignal AddHeroesToLocalPlayerInventorySignal { private get; set; }

        [Inject]
        public HeroesQuestSettings HeroesQuestSettings { private get; set; }

        [Inject]
        public DebugResetQuestsSignal DebugResetQuestsSignal { private get; set; }

        [Inject]
        public UserService UserService { private get; set; }

        [Inject]
        public IdentityProvider IdentityProvider { private get; set; }

        [Inject]
        public DebugConfig DebugConfig { private get; set; }

        [Inject]
        public CardDataProvider CardDataProvider { private get; set; }

        [Inject]
        public LocalizationMapper LocalizationMapper { private get; set; }

        [Inject(ThrottleCheats.Copernicus)]
        public ThrottleCheatEnabledProvider CopernicusThrottleCheatEnabledProvider { private get; set; }

        [Inject]
        public HeroDataService HeroDataService { private get; set; }

        [Inject]
        public ISyncCoordinator ServerSyncCoordinator { private get; set; }

        [Inject]
        public LocaleProvider LocaleProvider { private get; set; }

        [Inject]
        public LocalDataProvider LocalDataProvider { private get; set; }

        [Inject]
        public ShowPlantNarrativeMomentSignal ShowPlantNarrativeMomentSignal { private get; set; }

        [Inject]
        public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }

        [Inject]
        public AddSilverToLocalPlayerInventorySignal AddSilverToLocalPlayerInventorySignal { private get; set; }

        [Inject]
        public PlayerDeckProvider PlayerDeckProvider { private get; set; }

        [Inject]
        public SilverCardsInfoProvider SilverCardsInfoProvider { private get; set; }

        [Inject]
        public SignalMemorial AssetBundleDownladoCompleteSignalMemorial { private get; set; }

        [Inject]
        public AutoDeckBuilder AutoDeckBuilder { private get; set; }

        [Inject]
        public FixupDecksSignal FixupDecksSignal { private get; set; }

        [Inject]
        public CraftCardSignal CraftCardSignal { private get; set; }

        [Inject]
        public EnsureDeckExistsForHeroSignal EnsureDeckExistsSignal { private get; set; }

        private bool AssetBundleDownloadComplete;

        public List<KeyValuePair<string, DebugEntryNode>> BuildSet()
        {
            var result = new List<KeyValuePair<string, DebugEntryNode>>();

            // Entry order here sets the order of the returned list. Cheat and difficulty entries
            // are only added when the user is loaded, and hero entries only once bundles are
            // ready.
            AddPersistenceEntries(result);
            AddSilverCheats(result);
            AddHeroCheats(result);
            AddCardCheats(result);
            AddDynamicDifficultyEntries(result);
            AddCheatEntries(result);
            AddLocaleEntries(result);
            AddCraftingEntries(result);

            return result;
        }

        private void AddCheatEntries(List<KeyValuePair<string, DebugEntryNode>> targetSet)
        {
            // The entries below read user tags, so they are skipped until the user is loaded.
            if (!UserService.IsUserLoaded())
            {
                return;
            }

            PushShowSplashScreenCheatEntry(targetSet);
            PushToggleCopernicusFullThrottleCheatEntry(targetSet);
        }

        private void PushShowSplashScreenCheatEntry(List<KeyValuePair<string, DebugEntryNode>> targetSet)
        {
            // Syncs the debug flag from the stored user tag each time the menu is built, so the
            // toggle opens at the saved state.
            DebugConfig.ShowOldSplashScreen = UserService.GetTagValue(UserTag.ShowOldSplashScreen) > 0;

            var showSplashScreenCheatEntry = new ToggleDebugEntryNode(DebugConfig.ShowOldSplashScreen);

            showSplashScreenCheatEntry.ValueChangedSignal.AddListener(updatedValue =>
            {
                DebugConfig.ShowOldSplashScreen = updatedValue;

                // The value is kept both as a user tag and in DebugConfig. The tag is what
                // survives a restart, and Save persists it immediately.
                if (DebugConfig.ShowOldSplashScreen)
                {
                    UserService.Tag(UserTag.ShowOldSplashScreen);
                }
                else
                {
                    UserService.CheatClearTag(UserTag.ShowOldSplashScreen);
                }

                UserService.Save();
            });

            PushEntry(targetSet, "Cheats/Show Splash", showSplashScreenCheatEntry);
        }

        private void PushToggleCopernicusFullThrottleCheatEntry(List<KeyValuePair<string, DebugEntryNode>> targetSet)
        {
            // The provider holds the source value, and DebugConfig is kept in step with it on both
            // read and write.
            DebugConfig.CopernicusFullThrottle = CopernicusThrottleCheatEnabledProvider.ThrottleCheatEnabled;

            var toggleCopernicusFullThrottleCheatEntry = new ToggleDebugEntryNode(DebugConfig.CopernicusFullThrottle);

            toggleCopernicusFullThrottleCheatEntry.ValueChangedSignal.AddListener(updatedValue =>
            {
                DebugConfig.CopernicusFullThrottle = updatedValue;
                CopernicusThrottleCheatEnabledProvider.ThrottleCheatEnabled = updatedValue;
            });

            PushEntry(targetSet, "Cheats/Copernicus Full Throttle", toggleCopernicusFullThrottleCheatEntry);
        }

        private void AddSilverCheats(ICollection<KeyValuePair<string, DebugEntryNode>> targetSet)
        {
            var silverDetails = new SilverStatsDebugEntryNode(PlayerInventoryHolder);
            PushEntry(targetSet, "Persistence/Silver/Details", silverDetails);

            CreateAddSilverNode(5, targetSet);
            CreateAddSilverNode(25, targetSet);
            CreateAddSilverNode(100, targetSet);
            CreateAddSilverNode(-5, targetSet);
            CreateAddSilverNode(-25, targetSet);
            CreateAddSilverNode(-100, targetSet);
            CreateAddEnoughSilverNode(targetSet);
        }

        private void CreateAddEnoughSilverNode(ICollection<KeyValuePair<string, DebugEntryNode>> targetSet)
        {
            var addEnoughSilver = new NotifierDebugEntryNode();
            addEnoughSilver.Clicked.AddListener(() =>
            {
                // The amount is read when the entry is clicked, not when the menu is built, so it
                // reflects the inventory at that moment.
                AddSilverToLocalPlayerInventorySignal.Dispatch(SilverCardsInfoProvider.GetSilverStillToAcquireAmount());
            });
            PushEntry(targetSet, "Persistence/Silver/Acquire Enough", addEnoughSilver);
        }

        private void CreateAddSilverNode(int amount, ICollection<KeyValuePair<string, DebugEntryNode>> targetSet)
        {
            var addSilverNode = new NotifierDebugEntryNode();
            addSilverNode.Clicked.AddListener(() =>
            {
                // Copied into a local per click, so the clamp applies against the balance at click
                // time rather than at menu build time.
                var amountToRemove = amount;
                // Clamps a removal so the acquired total never drops below zero. Example: with 20
                // acquired, the "-25" entry dispatches -20, not -25; with 30 acquired it
                // dispatches -25. An amount of 0 also passes the first test, but then only clamps
                // when nothing has been acquired.
                if (amount <= 0 && -amount >= PlayerInventoryHolder.GetLocalPlayerInventory().SilverAcquired)
                {
                    amountToRemove = -PlayerInventoryHolder.GetLocalPlayerInventory().SilverAcquired;
                }
                AddSilverToLocalPlayerInventorySignal.Dispatch(amountToRemove);
            });
            // The label uses the unclamped amount, so the negative entries read "Acquire -5" and
            // the like.
            PushEntry(targetSet, $"Persistence/Silver/Acquire {amount}", addSilverNode);
        }

        private void CreateLegacyDeck()
        {
            var sunflower = PlayerDeckProvider.CreateNewDeck("Sunflower");
            sunflower.Name = "LegacyDeck";
            // Fixed card ids for a legacy test deck, replacing whatever the new deck held, then
            // persisted.
            sunflower.Cards = new List<int>
            {
                10, 10, 10, 10, 10, 10, 10, 10, 10, 10,
                100,
                107,
                102,
                18, 18,
                35, 35,
                99, 99,
                97, 97,
                21, 21,
                36, 36,
                151, 152, 158,
                147, 147, 148, 148, 149, 149,
                7, 7,
                139, 139,
                11,
                11
            };

            PlayerDeckProvider.PersistChanges();
        }

        private void AddPersistenceEntries(ICollection<KeyValuePair<string, DebugEntryNode>> targetSet)
        {
            var createLegacyDeck = new NotifierDebugEntryNode();
            createLegacyDeck.Clicked.AddListener(CreateLegacyDeck);
            PushEntry(targetSet, "Legacy/Create Legacy Deck", createLegacyDeck);

            var cleanLegacyDeck = new NotifierDebugEntryNode();
            cleanLegacyDeck.Clicked.AddListener(FixupDecksSignal.Dispatch);
            PushEntry(targetSet, "Legacy/Clean Legacy Deck", cleanLegacyDeck);

            var clearNodeProgressNode = new NotifierDebugEntryNode();
            clearNodeProgressNode.Clicked.AddListener(() =>
            {
                ClearProgressionNodeProgressSignal.Dispatch(GameConfig.ProgressionNode);
            });
            PushEntry(targetSet, "Persistence/Clear Current Node Progress", clearNodeProgressNode);

            var clearAllProgressNode = new NotifierDebugEntryNode();
            clearAllProgressNode.Clicked.AddListener(() =>
            {
                ClearPlayerProgressSignal.Dispatch();
            });
            PushEntry(targetSet, "Persistence/Clear All Progress", clearAllProgressNode);

            List<ProgressionNode> nodeList = ProgressionUtility.GetAllProgressionNodes();
            var jumpToNode = new JumpToLevelDebugEntryNode(nodeList);
            jumpToNode.UnlockToSignal.AddListener((progressionNode) =>
            {
                UnlockToLevel(progressionNode, nodeList);
            });
            PushEntry(targetSet, "Persistence/Jump to Level", jumpToNode);

            var jumpToPastFTUE = new NotifierDebugEntryNode();
            jumpToPastFTUE.Clicked.AddListener(() =>
            {
                UnlockToPastFTUE(nodeList);
            });
            PushEntry(targetSet, "Persistence/Complete FTUE", jumpToPastFTUE);

            var syncDeltas = new NotifierDebugEntryNode();
            syncDeltas.Clicked.AddListener(() =>
            {
                // Requests a delta sync for every data type before a single sync call, so all
                // types go in one pass.
                foreach (SyncDataType syncDataType in System.Enum.GetValues(typeof(SyncDataType)))
                {
                    ServerSyncCoordinator.RequestSyncLevel(syncDataType, SyncLevelRequired.IfDelta);
                }
                ServerSyncCoordinator.SyncData();
            });
            PushEntry(targetSet, "Persistence/Sync Deltas", syncDeltas);

            var clearCustomDecks = new NotifierDebugEntryNode();
            clearCustomDecks.Clicked.AddListener(() =>
            {
                // Custom deck list and player decks are cleared and persisted separately.
                CustomDeckListProvider.ClearAllDecksAndPersist();
                PlayerDeckProvider.ClearAllDecks();
                PlayerDeckProvider.PersistChanges();
            });
            PushEntry(targetSet, "Persistence/Clear Custom Decks", clearCustomDecks);

            var clearQuests = new NotifierDebugEntryNode();
            clearQuests.Clicked.AddListener(() =>
            {
                DebugResetQuestsSignal.Dispatch();
            });
            PushEntry(targetSet, "Persistence/Quests - Clear", clearQuests);

            var enableQuests = new NotifierDebugEntryNode();
            enableQuests.Clicked.AddListener(() =>
            {
                HeroesQuestSettings.SetQuestsEnabled(true);
            });
            PushEntry(targetSet, "Persistence/Quests - Enable", enableQuests);

            var clearStoreTutorialFlags = new NotifierDebugEntryNode();
            clearStoreTutorialFlags.Clicked.AddListener(ClearStoreTutorialFlags);
            PushEntry(targetSet, "Persistence/Clear Store Tut. Complete", clearStoreTutorialFlags);

            var completeStoreTutorialFlags = new NotifierDebugEntryNode();
            completeStoreTutorialFlags.Clicked.AddListener(AddStoreTutorialFlags);
            PushEntry(targetSet, "Persistence/Complete Store Tut.", completeStoreTutorialFlags);

            var dumpLog = new NotifierDebugEntryNode();
            dumpLog.Clicked.AddListener(DumpProgressToLog);
            PushEntry(targetSet, "Persistence/Log Progress", dumpLog);

            var selectUserId = new InformationalEntryNode();
            // Shown only as a label. The ID is captured when the menu is built.
            var extraInfo = IdentityProvider.HasIdentity() ? IdentityProvider.GetIdentity() : "Unknown";
            PushEntry(targetSet, $"Persistence/User ID: {extraInfo}", selectUserId);

            var togglePersistUser = new ToggleDebugEntryNode(DebugConfig.SyncUserDevelopmentSwitch);

            togglePersistUser.ValueChangedSignal.AddListener(updatedValue => { DebugConfig.SyncUserDevelopmentSwitch = updatedValue; });
            PushEntry(targetSet, "Persistence/Development Only - Sync User ", togglePersistUser);

            var rewardsZeroGainToggle = new ToggleDebugEntryNode(DebugConfig.ForceRankedPvpRewardsMoments);
            rewardsZeroGainToggle.ValueChangedSignal.AddListener(updatedValue =>
            {
                DebugConfig.ForceRankedPvpRewardsMoments = updatedValue;
            });
            PushEntry(targetSet, $"Rewards Flow/Force Pvp Rewards Moments", rewardsZeroGainToggle);

            var rankUpToggle = new ToggleDebugEntryNode(DebugConfig.UseFakeRankUpRewards);
            rankUpToggle.ValueChangedSignal.AddListener(updatedValue =>
            {
                DebugConfig.UseFakeRankUpRewards = updatedValue;
            });
            PushEntry(targetSet, $"Rewards Flow/Fake Rank Up Reward", rankUpToggle);

            var tierUpToggle = new ToggleDebugEntryNode(DebugConfig.UseFakeTierUpRewards);
            tierUpToggle.ValueChangedSignal.AddListener(updatedValue =>
            {
                DebugConfig.UseFakeTierUpRewards = updatedValue;
            });
            PushEntry(targetSet, $"Rewards Flow/Fake Tier Up Reward", tierUpToggle);

            var gemSigil = new IntDataDebugEntryNode();
            gemSigil.ValueChangedSignal.AddListener( fakeGemAmt =>
            {
                DebugConfig.FakeGemRewardAmount = fakeGemAmt;
            });
            // Data is set after the listener is attached. Depending on the node, this may raise
            // the signal and write back the same value.
            gemSigil.Data = DebugConfig.FakeGemRewardAmount;
            PushEntry(targetSet, $"Rewards Flow/Fake Gem Reward", gemSigil);
        }

        private void AddHeroCheats(ICollection<KeyValuePair<string, DebugEntryNode>> targetSet)
        {
            // When bundles are not simulated, hero entries are only built once the
            // download-complete signal has fired. The memorial is expected to replay a signal that
            // has already fired, which sets the flag synchronously before the check below.
            // Otherwise this build skips the hero entries and a later rebuild picks them up.
            if (!AssetBundlePrefs.SimulateBundles)
            {
                AssetBundleDownladoCompleteSignalMemorial.AddOnce(() => { AssetBundleDownloadComplete = true; });
                if (!AssetBundleDownloadComplete)
                {
                    return;
                }
            }

            // Any failure while reading hero ids or building the entries ends the method quietly.
            // Entries pushed before the failure stay in the set, so the hero section can be
            // partial.
            try
            {
                var unlockAllHeroesNode = new NotifierDebugEntryNode();
                var allHeroIds = HeroDataService.GetAllHeroIds();
                unlockAllHeroesNode.Clicked.AddListener(() =>
                {
                    AddHeroesToLocalPlayerInventorySignal.Dispatch(allHeroIds);
                });
                PushEntry(targetSet, "Persistence/Unlock All Heroes", unlockAllHeroesNode);

                var unlockHeroNodes = new List<NotifierDebugEntryNode>();
                var i = 0;
                foreach (var heroName in allHeroIds)
                {
                    var unlockHeroNode = new NotifierDebugEntryNode();
                    unlockHeroNodes.Add(unlockHeroNode);
                    // Copies the loop variable so each lambda dispatches its own hero id.
                    var closureVar = heroName;
                    // Indexing by i reaches the node just added, because i advances once per item
                    // in step with the list.
                    unlockHeroNodes[i].Clicked.AddListener(() =>
                    {
                        AddHeroesToLocalPlayerInventorySignal.Dispatch(new List<string> { closureVar });
                    });
                    PushEntry(targetSet, $"Persistence/Unlock Specific Hero/{heroName}", unlockHeroNode);

                    i++;
                }
            }
            catch
            {
                return;
            }
        }

        private void AddCardCheats(ICollection<KeyValuePair<string, DebugEntryNode>> targetSet)
        {
            List<CardData> allCards = new List<CardData>();
            CardDataProvider.GetAllCards(allCards);

            var nonProductionCards = new Dictionary<int, int>();

            foreach (var card in allCards)
            {
                if (!card.Usable)
                {
                    continue;
                }

                // Dictionary.Add throws on a duplicate key, so two usable cards that share an Id
                // would abort building the whole card section.
                nonProductionCards.Add(card.Id, 1);
            }

            var unlockAllCardsNode = new NotifierDebugEntryNode();
            // Keeps only Silver and Gold set cards, each with a count of 1. This filter is
            // computed once at build time, so card data changes are not seen until the menu is
            // rebuilt.
            var realCards = nonProductionCards.Where(pair => CardDataProvider.GetCardData(pair.Key).Set == "Silver" || CardDataProvider.GetCardData(pair.Key).Set == "Gold").ToDictionary(pair => pair.Key, pair => pair.Value);
            unlockAllCardsNode.Clicked.AddListener(() =>
            {
                AddCardsToLocalPlayerInventorySignal.Dispatch(realCards);
            });
            PushEntry(targetSet, "Persistence/Unlock All Cards", unlockAllCardsNode);

            var unlockAll4XCardsNode = new NotifierDebugEntryNode();
            // Same filter, but every count is forced to 4.
            var realCards4X = nonProductionCards.Where(pair => CardDataProvider.GetCardData(pair.Key).Set == "Silver" || CardDataProvider.GetCardData(pair.Key).Set == "Gold").ToDictionary(pair => pair.Key, pair => 4);
            unlockAll4XCardsNode.Clicked.AddListener(() =>
            {
                AddCardsToLocalPlayerInventorySignal.Dispatch(realCards4X);
            });
            PushEntry(targetSet, "Persistence/Unlock 4x All Cards", unlockAll4XCardsNode);

            var silverCards = nonProductionCards.Where(pair => CardDataProvider.GetCardData(pair.Key).Set == "Silver").ToDictionary(pair => pair.Key, pair => pair.Value);
            var unlockSilverCards = new NotifierDebugEntryNode();
            unlockSilverCards.Clicked.AddListener(() =>
            {
                AddCardsToLocalPlayerInventorySignal.Dispatch(silverCards);
            });
            PushEntry(targetSet, "Persistence/Unlock Silver Cards", unlockSilverCards);

            var goldCards = nonProductionCards.Where(pair => CardDataProvider.GetCardData(pair.Key).Set == "Gold").ToDictionary(pair => pair.Key, pair => pair.Value);
            var unlockGoldCards = new NotifierDebugEntryNode();
            unlockGoldCards.Clicked.AddListener(() =>
            {
                AddCardsToLocalPlayerInventorySignal.Dispatch(goldCards);
            });
            PushEntry(targetSet, "Persistence/Unlock Gold Cards", unlockGoldCards);

            // Every usable card gets an unlock and a lock entry, whatever its set. The entry path
            // is the translated name, so two cards with the same translation produce duplicate
            // paths.
            foreach (var pair in nonProductionCards)
            {
                var rawName = CardDataProvider.GetCardData(pair.Key).PrefabName;
                var translatedName = LocalizationMapper.TranslateString(CardTextConstants.GetName(rawName));
                var closureVar = pair.Key;
                var uncluckCardNode = new NotifierDebugEntryNode();
                uncluckCardNode.Clicked.AddListener(() =>
                {
                    AddCardsToLocalPlayerInventorySignal.Dispatch(new Dictionary<int, int> { { closureVar, 1 } });
                });
                PushEntry(targetSet, $"Persistence/Unlock Specific Card/{translatedName}", uncluckCardNode);

                var lockCardNode = new NotifierDebugEntryNode();
                lockCardNode.Clicked.AddListener(() =>
                {
                    // A count of -1 removes one copy through the same add signal.
                    AddCardsToLocalPlayerInventorySignal.Dispatch(new Dictionary<int, int> { { closureVar, -1 } });
                });
                PushEntry(targetSet, $"Persistence/Lock Specific Card/{translatedName}", lockCardNode);
            }

            var lockSilverCards = new NotifierDebugEntryNode();
            lockSilverCards.Clicked.AddListener(() =>
            {
                AddCardsToLocalPlayerInventorySignal.Dispatch(silverCards.ToDictionary(x => x.Key, x => -1));
            });
            PushEntry(targetSet, "Persistence/Lock Silver Cards", lockSilverCards);

            var lockGoldCards = new NotifierDebugEntryNode();
            lockGoldCards.Clicked.AddListener(() =>
            {
                AddCardsToLocalPlayerInventorySignal.Dispatch(goldCards.ToDictionary(x => x.Key, x => -1));
            });
            PushEntry(targetSet, "Persistence/Lock Gold Cards", lockGoldCards);

            var makeAllCardsFresh = new NotifierDebugEntryNode();
            makeAllCardsFresh.Clicked.AddListener(() =>
            {
                // Clearing both the seen-card and seen-copy lists makes every card show as new.
                // The cleared state is then written to disk.
                LocalDataProvider.GetLocalData().SeenCards.Clear();
                LocalDataProvider.GetLocalData().SeenCardCopies.Clear();
                LocalDataProvider.PersistLocalData();
            });
            PushEntry(targetSet, "Persistence/Make All Cards New", makeAllCardsFresh);
        }

        private void AddDynamicDifficultyEntries(ICollection<KeyValuePair<string, DebugEntryNode>> targetSet)
        {
            // Needs the loaded user to read the stored rating.
            if (!UserService.IsUserLoaded())
            {
                return;
            }

            // The slider opens at the stored rating. 50 is passed to the node's constructor, and
            // its meaning is not shown here.
            int currentElo = UserService.GetTagValue(UserTag.PvEPlayerElo);

            var debugEntryNode = new FloatDataDebugEntryNode(50)
            {
                Data = currentElo,
                HideLabel = true
            };

            debugEntryNode.ValueChangedSignal.AddListener((newValue) =>
            {
                // The tag is written as a delta on the current value, so the new rating is reached
                // by difference. Example: stored 1200, slider set to 1350.7, delta is (int)1350.7
                // - 1200 = 150, and the stored value becomes 1350. The fraction is truncated.
                var oldValue = UserService.GetTagValue(UserTag.PvEPlayerElo);
                var delta = (int)newValue - oldValue;
                UserService.Tag(UserTag.PvEPlayerElo, delta);
                UserService.Save();
            });

            PushEntry(targetSet, "Dynamic Difficulty/PVE Elo/#", debugEntryNode);
        }

        /// <summary>
        /// Walks nodes in list order and marks every node before the target as won; the target
        /// itself is left untouched. If the target is not in the list, every node is processed.
        /// Saves happen once at the end, not per node.
        /// </summary>
        private void UnlockToLevel(ProgressionNode nodeToUnlockTo, IEnumerable<ProgressionNode> nodeList)
        {
            // Captured before any wins are recorded, so the discovery tag is only set when this
            // jump is what unlocks the HQ.
            bool wasZombieHqUnlocked = FeatureUnlockUtils.IsZombieHqUnlocked();
            foreach (ProgressionNode progressNode in nodeList)
            {
                if (progressNode.ProgressionId == nodeToUnlockTo.ProgressionId &&
                    progressNode.NodeIndex == nodeToUnlockTo.NodeIndex)
                {
                    break;
                }

                // Mark the progression node as past
                if (PvEProgressTracker.GetWins(progressNode.ProgressionId, progressNode.NodeIndex) < 1)
                {
                    PvEProgressTracker.RecordWin(progressNode.ProgressionId, progressNode.NodeIndex);
                }

                var node = NodeDataService.GetNode(progressNode.NodeId);
                var nodeFaction = node.PlayerConfig.Parameters.Faction == FactionType.Plants ?
                    UserTag.TotalPlantPvEWins : UserTag.TotalZombiePvEWins;
                // Adds one victory per skipped node, even if that node already had a win recorded.
                UserService.Tag(nodeFaction, 1);

                // Process Rewards for Node
                List<int> rewardedCardIds = NodeCardRewardsFactory.CardIdsForWin(node);
                // Only the first rewarded card is granted, with a count of 1.
                if (rewardedCardIds.Count > 0)
                {
                    Dictionary<int, int> cardIdsToCountMap = new Dictionary<int, int>();
                    cardIdsToCountMap.Add(rewardedCardIds[0], 1);
                    AddCardsToLocalPlayerInventorySignal.Dispatch(cardIdsToCountMap);
                }
                // The last node processed before the target becomes the current node.
                GameConfig.ProgressionNode = progressNode;

                HandleAnyHeroUnlockChoices(progressNode);
            }

            PvEProgressTracker.Save();
            if (FeatureUnlockUtils.IsZombieHqUnlocked() && !wasZombieHqUnlocked)
            {
                UserService.Tag(UserTag.HasSeenZombieHqUnlock);
            }
            UserService.Save();
        }

        private void HandleAnyHeroUnlockChoices(ProgressionNode completedProgressionNode)
        {
            // The first branch compares against the node just completed. The other branches ask
            // FeatureUnlockUtils for current state, which changes as the wins above are recorded.
            // At most one choice is resolved per node.
            if (ProgressionUtility.GetFirstPostFTUENode().Equals(completedProgressionNode))
            {
                ChooseFirstHero(HeroRewardChoiceConfigBuilder.Build(HeroRewardChoice.Plants1));
            }
            else if (FeatureUnlockUtils.ShouldShowFirstZombieUnlockChoice())
            {
                ChooseFirstHero(HeroRewardChoiceConfigBuilder.Build(HeroRewardChoice.Zombies1));
            }
            else if (FeatureUnlockUtils.ShouldShowSecondPlantUnlockChoice())
            {
                ChooseFirstHero(HeroRewardChoiceConfigBuilder.Build(HeroRewardChoice.Plants2));
            }
            else if (FeatureUnlockUtils.ShouldShowSecondZombieUnlockChoice())
            {
                ChooseFirstHero(HeroRewardChoiceConfigBuilder.Build(HeroRewardChoice.Zombies2));
            }
        }

        /// <summary>
        /// Grants the first offered hero only when more than one hero is offered. A single-hero
        /// choice grants nothing here.
        /// </summary>
        private void ChooseFirstHero(HeroRewardChoiceConfig config)
        {
            if (config.HeroIds.Count > 1)
            {
                AddHeroesToLocalPlayerInventorySignal.Dispatch(new List<string> { config.HeroIds[0] });
            }
        }

        private void UnlockToPastFTUE(IEnumerable<ProgressionNode> nodeList)
        {
            ProgressionNode nodeToUnlockTo = ProgressionUtility.GetFirstPostFTUENode();
            UnlockToLevel(nodeToUnlockTo, nodeList);

            // Set a few flags often used for legacy support to easily skip FTUE
            SetDeckEditorFtueComplete();

            // Mark the next node as unfinished so pressing play takes you to the first node after FTUE
            PvEProgressTracker.RecordLoss(nodeToUnlockTo.ProgressionId, nodeToUnlockTo.NodeIndex);
            PvEProgressTracker.Save();

            var localData = LocalDataProvider.GetLocalData();
            localData.HasCompletedFtue = true;
            LocalDataProvider.PersistLocalData();

            // Insert a valid deck since we are starting after FTUE
            PlayerDeck initialDeck = PlayerDeckProvider.CreateNewDeck("Penelopea");
            // The auto-built deck replaces the cards of the newly created deck. The deck is marked
            // modified before persisting.
            var plantsHeroBuilder = AutoDeckBuilder.BuildDeckForHero("Penelopea", string.Empty, new DeckData());

            initialDeck.Cards.Clear();
            initialDeck.Cards.AddRange(plantsHeroBuilder.DeckData.MainDeckCardIds);
            PlayerDeckProvider.MarkDeckAsModified(initialDeck.Id);

            PlayerDeckProvider.PersistChanges();
            // Asks for a zombie hero deck so both factions have one after skipping.
            EnsureDeckExistsSignal.Dispatch("CptBrainz");

            // Runs last, after all progress and deck data has been persisted.
            ShowPlantNarrativeMomentSignal.Dispatch();
        }

        private void SetDeckEditorFtueComplete()
        {
            UserService.Tag(UserTag.HasCompletedDeckbuilderFtue1);
            UserService.Tag(UserTag.HasCompletedDeckbuilderFtue2);
            UserService.Tag(UserTag.HasCompletedDeckbuilderFtue3);
            UserService.Save();
        }

        private void ClearStoreTutorialFlags()
        {
            UserService.CheatClearTag(UserTag.StoreLandingScreenTutorialShown);
            UserService.CheatClearTag(UserTag.StoreTutorialShown);

            UserService.Save();
        }

        private void AddStoreTutorialFlags()
        {
            UserService.Tag(UserTag.StoreLandingScreenTutorialShown);
            UserService.Tag(UserTag.StoreTutorialShown);

            UserService.Save();
        }

        private void DumpProgressToLog()
        {
            PvEProgressTracker.DumpProgressToLog();
        }

        private void AddLocaleEntries(ICollection<KeyValuePair<string, DebugEntryNode>> targetSet)
        {
            var localeList = new LocaleDetailListDebugEntryNode(LocaleProvider, LocalDataProvider);
            PushEntry(targetSet, "Locale", localeList);
        }

        private void AddCraftingEntries(ICollection<KeyValuePair<string, DebugEntryNode>> targetSet)
        {
            var sparksDetails = new SparksStatsDebugEntryNode(PlayerInventoryHolder);
            PushEntry(targetSet, "Crafting/Sparks Balance", sparksDetails);

            var buySellNode = new CraftingSellCardDebugEntryNode(PlayerInventoryHolder, CardDataProvider, LocalizationMapper, CraftCardSignal);
            PushEntry(targetSet, "Crafting/Sell A Card", buySellNode);

            var buyNode = new CraftingBuyCardDebugEntryNode(PlayerInventoryHolder, CardDataProvider, LocalizationMapper, CraftCardSignal);
            PushEntry(targetSet, "Crafting/Buy A Card", buyNode);
        }

        private static void PushEntry(ICollection<KeyValuePair<string, DebugEntryNode>> targetSet, string path, DebugEntryNode newNode)
        {
            targetSet.Add(new KeyValuePair<string, DebugEntryNode>(path, newNode));
        }

        private class SilverStatsDebugEntryNode : DetailListDebugEntryNode
        {
            private readonly PlayerInventoryHolder PlayerInventoryHolder;

            public SilverStatsDebugEntryNode(PlayerInventoryHolder playerInventoryHolder)
            {
                PlayerInventoryHolder = playerInventoryHolder;
            }

            public override IList<string> GetDetails()
            {
                var result = new List<string>();
                result.Add($"Silver Acquired: {PlayerInventoryHolder.GetLocalPlayerInventory().SilverAcquired}");
                result.Add($"Silver Spent: {PlayerInventoryHolder.GetLocalPlayerInventory().SilverSpent}");
                // Available silver is acquired minus spent, e.g. 120 acquired and 45 spent shows
                // 75.
                result.Add($"Silver Available: {PlayerInventoryHolder.GetLocalPlayerInventory().SilverAcquired - PlayerInventoryHolder.GetLocalPlayerInventory().SilverSpent}");
                return result;
            }
        }

        private class SparksStatsDebugEntryNode : DetailListDebugEntryNode
        {
            private readonly PlayerInventoryHolder PlayerInventoryHolder;

            public SparksStatsDebugEntryNode(PlayerInventoryHolder playerInventoryHolder)
            {
                PlayerInventoryHolder = playerInventoryHolder;
            }

            public override IList<string> GetDetails()
            {
                var result = new List<string>();
                result.Add($"Sparks Balance: {PlayerInventoryHolder.GetLocalPlayerInventory().Sparks}");
                return result;
            }
        }

        public class CraftingSellCardDebugEntryNode : PickCardDebugEntryNode
        {
            private readonly PlayerInventoryHolder PlayerInventoryHolder;
            private readonly CardDataProvider CardDataProvider;
            private readonly LocalizationMapper LocalizationMapper;
            private readonly CraftCardSignal CraftCardSignal;

            public CraftingSellCardDebugEntryNode(PlayerInventoryHolder inventoryHolder, CardDataProvider cardDataProvider, LocalizationMapper locMapper, CraftCardSignal craftSignal)
            {
                PlayerInventoryHolder = inventoryHolder;
                CardDataProvider = cardDataProvider;
                LocalizationMapper = locMapper;
                CraftCardSignal = craftSignal;

                // The sellable list is built from the inventory at construction and rebuilt only
                // after a successful craft. A failed request leaves the list unchanged.
                List<KeyValuePair<string, int>> result = CollateNamesAndGuids(PlayerInventoryHolder.GetLocalPlayerInventory().Cards);

                UpdateCardNamesAndRecords(result);
                PickedCardSignal.AddListener(SellACard);
            }

            private void SellACard(int card)
            {
                CraftCardRequest request = new CraftCardRequest
                {
                    Dto = new CraftCardDto
                    {
                        cardId = card,
                        amount = -1
                    },
                    OnCompletionArgIsSuccess = OnCompletionRefreshInventory
                };
                CraftCardSignal.Dispatch(request);
            }

            private List<KeyValuePair<string, int>> CollateNamesAndGuids(Dictionary<int, int> ownedCards)
            {
                var result = new List<KeyValuePair<string, int>>(ownedCards.Count);

                foreach (var kvp in ownedCards)
                {
                    var card = CardDataProvider.GetCardData(kvp.Key);
                    // Skips unknown cards, cards with no owned copies, Silver set cards and cards
                    // with no sell value.
                    if (card == null || kvp.Value <= 0 || card.Set == "Silver" || card.CraftingSell <= 0 )
                    {
                        continue;
                    }

                    var internalName = card.PrefabName;
                    // The label shows the sell value in brackets, then the owned count, e.g.
                    // "Name[50]: 3". Sorting is ordinal on this label, so it orders by translated
                    // name first.
                    var displayName = $"{LocalizationMapper.TranslateString(CardTextConstants.GetName(internalName))}[{card.CraftingSell}]: {kvp.Value}";
                    var cardId = kvp.Key;
                    result.Add(new KeyValuePair<string, int>(displayName, cardId));
                }
                result.Sort((a, b) => string.Compare(a.Key, b.Key, System.StringComparison.Ordinal));
                return result;
            }

            private void OnCompletionRefreshInventory(bool success)
            {
                if (!success) { return; }

                var result = CollateNamesAndGuids(PlayerInventoryHolder.GetLocalPlayerInventory().Cards);
                UpdateCardNamesAndRecords(result);
            }
        }

        public class CraftingBuyCardDebugEntryNode : PickCardDebugEntryNode
        {
            private readonly PlayerInventoryHolder PlayerInventoryHolder;
            private readonly CardDataProvider CardDataProvider;
            private readonly LocalizationMapper LocalizationMapper;
            private readonly CraftCardSignal CraftCardSignal;

            public CraftingBuyCardDebugEntryNode(PlayerInventoryHolder inventoryHolder, CardDataProvider cardDataProvider, LocalizationMapper locMapper, CraftCardSignal craftSignal)
            {
                PlayerInventoryHolder = inventoryHolder;
                CardDataProvider = cardDataProvider;
                LocalizationMapper = locMapper;
                CraftCardSignal = craftSignal;
                PickedCardSignal.AddListener(BuyACard);

                RefreshData();
            }

            private void BuyACard(int card)
            {
                CraftCardRequest request = new CraftCardRequest
                {
                    Dto = new CraftCardDto
                    {
                        cardId = card,
                        amount = 1
                    },
                    OnCompletionArgIsSuccess = OnCompletionRefreshInventory
                };
                CraftCardSignal.Dispatch(request);
            }

            private List<KeyValuePair<string, int>> CollateNamesAndGuids(Dictionary<int, int> ownedCards, List<CardData> allCards)
            {
                var result = new List<KeyValuePair<string, int>>();

                for(int i = 0; i < allCards.Count; i++)
                {
                    CardData card = allCards[i];
                    // Skips Silver set cards and cards with no buy cost.
                    if (card == null || card.Set == "Silver" || card.CraftingBuy <= 0)
                    {
                        continue;
                    }

                    var internalName = card.PrefabName;
                    // Lists cards that can be bought even when none are owned, showing a count of
                    // 0.
                    var ownedCount = ownedCards.ContainsKey(card.Id) ? ownedCards[card.Id] : 0;
                    var displayName = $"{LocalizationMapper.TranslateString(CardTextConstants.GetName(internalName))}[{card.CraftingBuy}]: {ownedCount}";
                    result.Add(new KeyValuePair<string, int>(displayName, card.Id));
                }
                result.Sort((a, b) => string.Compare(a.Key, b.Key, System.StringComparison.Ordinal));
                return result;
            }

            private void OnCompletionRefreshInventory(bool success)
            {
                if (!success) { return; }
                RefreshData();
            }

            private void RefreshData()
            {
                List<CardData> allCards = new List<CardData>();
                CardDataProvider.GetAllCards(allCards);

                var result = CollateNamesAndGuids(PlayerInventoryHolder.GetLocalPlayerInventory().Cards, allCards);
                UpdateCardNamesAndRecords(result);
            }
        }
    }
}
