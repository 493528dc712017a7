/*
 * Sets up a test match from the test config data. Execute first checks that the node and deck
 * services are the configurable kinds. SetupData then writes the player selection, registers two
 * generated decks, and stores a node under TEST_NODE_ID. That node is built either from a full
 * node description in the test data or from the separate faction, board, hero and parameter
 * fields. Finally, a signal forces the cheats menu to initialize.
 */
using BravoNor.Application;
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Utilities;

namespace BravoNor.Game
{
    public class ReadTestGameConfigCommand : HeroesCommand
    {
        /// <summary>
        /// These services are injected. At run time the node and deck services must be the
        /// configurable implementations, which Execute checks.
        /// </summary>
        [Inject] public NodeDataService NodeDataService { private get; set; }
        [Inject] public DeckDataService DeckDataService { private get; set; }
        [Inject] public JsonDeckDataService JsonDeckDataService { private get; set; }
        [Inject] public GameConfig GameConfig { private get; set; }
        [Inject] public TestGameConfigDataProvider TestGameConfigDataProvider { private get; set; }
        [Inject] public ForceInitializeCheatsMenuSignal ForceInitializeCheatsMenuSignal { private get; set; }

        /// <summary>
        /// SetDecks registers the generated decks under these ids, and the test node is stored
        /// under TEST_NODE_ID. Player configs refer back to the two deck ids.
        /// </summary>
        public const string TEST_PLANTS_DECK_ID = "test_plants_deck";
        public const string TEST_ZOMBIES_DECK_ID = "test_zombies_deck";
        public const string TEST_NODE_ID = "test";

        public override void Execute()
        {
            // Both casts are checked before SetupData runs. If either service is not configurable,
            // the command throws and the game config is left untouched.
            ConfigurableNodeDataService configurableNodeDataService =
                NodeDataService as ConfigurableNodeDataService;

            if (configurableNodeDataService == null)
            {
                throw new System.Exception("NodeDataService is not configurable");
            }

            ConfigurableDeckDataService configurableDeckDataService =
                DeckDataService as ConfigurableDeckDataService;

            if (configurableDeckDataService == null)
            {
                throw new System.Exception("DeckDataService is not configurable");
            }

            SetupData(configurableNodeDataService, configurableDeckDataService);
            EnableCheats();
        }

        private void SetupData(ConfigurableNodeDataService nodeDataService, ConfigurableDeckDataService deckDataService)
        {
            TestGameConfigData testData = TestGameConfigDataProvider.GetTestGameConfigData();

            GameConfig.PlayerSelectionData.PlayerId = "10";
            GameConfig.ProgressionNode = new Progression.ProgressionNode("NonProgressionProgression", -2, TEST_NODE_ID, 0);

            // The decks are registered before either setup path runs, because both paths can point
            // player configs at TEST_PLANTS_DECK_ID or TEST_ZOMBIES_DECK_ID.
            SetDecks(deckDataService, testData);

            // A full node description in the test data takes priority. Without one, the node is
            // assembled from the separate component fields.
            if (testData.Node != null)
            {
                SetupUsingNodeData(nodeDataService, deckDataService, testData);
            }
            else
            {
                SetupUsingComponentData(nodeDataService, testData);
            }
        }

        private void SetupUsingNodeData(ConfigurableNodeDataService nodeDataService, ConfigurableDeckDataService deckDataService, TestGameConfigData testData)
        {
            NodeConfig nodeConfig = testData.Node.ToNodeConfig();

            // An empty player deck id falls back to the generated deck for the player's faction.
            // Otherwise the named deck is copied from the JSON service into the configurable
            // service under the same id.
            if (string.IsNullOrEmpty(nodeConfig.PlayerConfig.DeckId))
            {
                nodeConfig.PlayerConfig.DeckId = nodeConfig.PlayerConfig.Parameters.Faction == Engine.FactionType.Plants ?
                    TEST_PLANTS_DECK_ID : TEST_ZOMBIES_DECK_ID;
            }
            else
            {
                DeckData playerDeck = JsonDeckDataService.GetDeck(nodeConfig.PlayerConfig.DeckId);
                deckDataService.SetDeck(nodeConfig.PlayerConfig.DeckId, playerDeck);
            }

            // The hero fallback uses the same faction rule: Plants gets the plant hero name, and
            // any other faction gets the zombie hero name.
            if (string.IsNullOrEmpty(nodeConfig.PlayerConfig.HeroId))
            {
                nodeConfig.PlayerConfig.HeroId = nodeConfig.PlayerConfig.Parameters.Faction == Engine.FactionType.Plants ?
                    testData.GetPlantHeroName() : testData.GetZombieHeroName();
            }

            // The opponent deck id has no fallback; it is always copied from the JSON service.
            DeckData opponentDeck = JsonDeckDataService.GetDeck(nodeConfig.OpponentConfig.DeckId);
            deckDataService.SetDeck(nodeConfig.OpponentConfig.DeckId, opponentDeck);

            GameConfig.PlayerSelectionData.Faction = nodeConfig.PlayerConfig.Parameters.Faction;

            // Both sides keep playing when they draw from an empty deck.
            nodeConfig.PlayerConfig.Parameters.DiesWhenDrawingOnEmpty = false;
            nodeConfig.OpponentConfig.Parameters.DiesWhenDrawingOnEmpty = false;

            nodeDataService.SetNode(TEST_NODE_ID, nodeConfig);
        }

        private void SetupUsingComponentData(ConfigurableNodeDataService nodeDataService, TestGameConfigData testData)
        {
            // Here the faction comes straight from the test data. It also decides, in
            // SetPlayerConfigs, which side the player takes.
            GameConfig.PlayerSelectionData.Faction = testData.PlayingAsFaction;

            NodeConfig node = CreateNode();
            SetPlayerConfigs(node, testData);
            nodeDataService.SetNode(TEST_NODE_ID, node);
        }

        private NodeConfig CreateNode()
        {
            return new NodeConfig
            {
                BoardConfig = CreateBoardConfig(),
                Id = TEST_NODE_ID
            };
        }

        /// <summary>
        /// Board names come from a fresh read of the test data. Lanes are added in a fixed order:
        /// index 0 is highground, 1 to 3 are grass and 4 is water.
        /// </summary>
        private BoardConfig CreateBoardConfig()
        {
            TestGameConfigData testData = TestGameConfigDataProvider.GetTestGameConfigData();

            BoardConfig board = new BoardConfig();

            board.ZombiesBoardName = testData.GetZombieBoardName();
            board.PlantsBoardName = testData.GetPlantBoardName();

            board.LaneEntries.Add(new LaneEntry
            {
                LaneType = Engine.Components.LaneType.Highground
            });

            board.LaneEntries.Add(new LaneEntry
            {
                LaneType = Engine.Components.LaneType.Grass
            });

            board.LaneEntries.Add(new LaneEntry
            {
                LaneType = Engine.Components.LaneType.Grass
            });

            board.LaneEntries.Add(new LaneEntry
            {
                LaneType = Engine.Components.LaneType.Grass
            });

            board.LaneEntries.Add(new LaneEntry
            {
                LaneType = Engine.Components.LaneType.Water
            });

            return board;
        }

        private void SetDecks(ConfigurableDeckDataService dataService, TestGameConfigData testData)
        {
            DeckData plantDeck = new DeckData();
            DeckData zombieDeck = new DeckData();

            // Each main deck gets the simple deck's card guids first, then the extra card ids. For
            // example, simple entries A and B plus id C give A, B, C.
            foreach (var cardEntry in testData.PlantDeckSimple.CardEntries)
            {
                plantDeck.MainDeckCardIds.Add(cardEntry.CardGuid);
            }

            foreach (var cardEntry in testData.ZombieDeckSimple.CardEntries)
            {
                zombieDeck.MainDeckCardIds.Add(cardEntry.CardGuid);
            }

            plantDeck.MainDeckCardIds.AddRange(testData.GetPlantCardIds());
            zombieDeck.MainDeckCardIds.AddRange(testData.GetZombieCardIds());

            plantDeck.SuperpowerOverrideCardIds.AddRange(testData.GetPlantSuperpowerOverrideCardIds());
            zombieDeck.SuperpowerOverrideCardIds.AddRange(testData.GetZombieSuperpowerOverrideCardIds());

            dataService.SetDeck(TEST_PLANTS_DECK_ID, plantDeck);
            dataService.SetDeck(TEST_ZOMBIES_DECK_ID, zombieDeck);
        }

        private void SetPlayerConfigs(NodeConfig node, TestGameConfigData testConfigData)
        {
            PlayerConfig plantPlayerConfigOverride = CreatePlantsOverrideConfig(testConfigData);
            PlayerConfig zombiePlayerConfigOverride = CreateZombiesOverrideConfig(testConfigData);

            // Only Plants gives the player the plant config. Any other faction puts the zombie
            // config on the player side and the plant config on the opponent side.
            if (testConfigData.PlayingAsFaction == Engine.FactionType.Plants)
            {
                node.PlayerConfig = plantPlayerConfigOverride;
                node.OpponentConfig = zombiePlayerConfigOverride;
            }
            else
            {
                node.PlayerConfig = zombiePlayerConfigOverride;
                node.OpponentConfig = plantPlayerConfigOverride;
            }
        }

        private PlayerConfig CreatePlantsOverrideConfig(TestGameConfigData testConfig)
        {
            TestGameConfigData testData = TestGameConfigDataProvider.GetTestGameConfigData();
            // Parameters come from the passed data, while the hero name comes from the provider's
            // current data. The deck id always points at the generated plant deck.
            return new PlayerConfig
            {
                Parameters = testConfig.PlantParameters,
                HeroId = testData.GetPlantHeroName(),
                DeckId = TEST_PLANTS_DECK_ID
            };
        }

        private PlayerConfig CreateZombiesOverrideConfig(TestGameConfigData testConfig)
        {
            TestGameConfigData testData = TestGameConfigDataProvider.GetTestGameConfigData();
            return new PlayerConfig
            {
                Parameters = testConfig.ZombieParameters,
                HeroId = testData.GetZombieHeroName(),
                DeckId = TEST_ZOMBIES_DECK_ID,
            };
        }

        /// <summary>
        /// This runs only after the test node and decks have been stored.
        /// </summary>
        private void EnableCheats()
        {
            ForceInitializeCheatsMenuSignal.Dispatch();
        }
    }
}
