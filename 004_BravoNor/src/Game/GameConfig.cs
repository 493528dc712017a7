/*
 * Holds the settings for one match: the local and opponent selections, pacing, progression node,
 * AI and seed flags, plus fixed ids for default decks, nodes, heroes, boards and progression
 * paths. A new instance starts with empty main and super deck maps for the local player and with
 * the null progression node. Its faction helpers read the local player's selection.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Progression;

namespace BravoNor.Game
{
    public class GameConfig
    {
        public const string PLANT_DECK_ID = "PvE_Plants_1";
        public const string ZOMBIE_DECK_ID = "PvE_Zombies_1";
        public const string FAKE_LOCAL_PLAYER_ACCOUNT_ID = "10";
        public const string FAKE_REMOTE_PLAYER_ACCOUNT_ID = "20";
        public const string AI_PLAYER_ID = "AI_PLAYER_ID";
        public const string AUTOPLAY_PLANT_NODE_ID = "AutoPlay_Node_Plants";
        public const string PLANT_NODE_ID = "PvE_Node_Plants";
        public const string ZOMBIE_NODE_ID = "PvE_Node_Zombies";
        public const string PLANT_HERO_ID = "Penelopea";
        public const string ZOMBIE_HERO_ID = "Gargantuar";
        public const string ZOMBIE_BOARD_NAME = "Lawn_Zombies";
        public const string PLANTS_BOARD_NAME = "Lawn_Plants";
        public const string MAIN_PROGRESSION_NAME = "MainProgressionPath";
        public const string AUTOMATED_GAME_PROGRESSION_NAME = "AutomatedGameProgression";

        public GamePaceConfig GamePaceConfig;
        public PlayerSelectionData PlayerSelectionData;
        public PlayerSelectionData OpponentSelectionData;
        public ProgressionNode ProgressionNode;
        public bool LocalPlayerIsAI;
        public bool CheatPlayAsAI;
        public bool IsGameInProgress;
        public ulong RngSeed;

        public GameConfig()
        {
            // Pre-filling both deck sections lets callers add entries under main or super without
            // creating the inner maps; OpponentSelectionData is left unset here.
            PlayerSelectionData = new PlayerSelectionData()
            {
                Deck = new Dictionary<string, Dictionary<int, int>>()
                {
                    { "main", new Dictionary<int, int>() },
                    { "super", new Dictionary<int, int>() },
                },
            };
            // The null object stands in for no node, so the field is not null after construction.
            ProgressionNode = ProgressionNode.NullObject;
        }

        public bool LocalPlayerChosePlants()
        {
            return FactionType.Plants == PlayerSelectionData.Faction;
        }

        public bool LocalPlayerChoseZombies()
        {
            return FactionType.Zombies == PlayerSelectionData.Faction;
        }
    }
}
