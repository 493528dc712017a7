/*
 * Serializable entries that hold hand-edited game setup data and turn it into the engine's config
 * objects. PlayerEntry fills a PlayerParameters and wraps it in a PlayerConfig. BoardEntry copies
 * its lanes and abilities into a new BoardConfig. PreGameEntry turns a node id into localization
 * keys and can also write its own texts under those keys. PostGameEntry and RepresentationEntry
 * copy their fields one to one into their configs. The entries are independent of each other and
 * hold no state beyond their public fields.
 */
using BravoNor.Core.Data;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Utilities;
using BravoNor.Utilities;
using System.Collections.Generic;

namespace BravoNor.Game
{
    [System.Serializable]
    public class PlayerEntry
    {
        public FactionType Faction;
        public int Life = 25;
        public int StartingHandSize = 4;
        public int StartingSuperpowerCards = 1;
        public int StartingSunCount = 1;
        public HeroSelectionMode HeroSelectionMode;
        public string HeroId;
        public bool ShuffleDeck = true;
        public bool ShuffleSuperpowerPool = true;
        public bool CanMulligan = true;
        public string DeckId;
        
        /// <summary>
        /// When false, ToPlayerConfig leaves parameters.SuperBlockTable as the caller supplied it
        /// and OverrideBlockMeterTable is ignored.
        /// </summary>
        public bool UseOverrideTable;
        public SuperBlockTable OverrideBlockMeterTable = new SuperBlockTable();

        /// <summary>
        /// Writes this entry's starting values into the given parameters and returns them in a
        /// PlayerConfig with the deck, hero and hero selection mode. Any field of parameters not
        /// set here keeps what the caller put in it.
        /// </summary>
        public PlayerConfig ToPlayerConfig(PlayerParameters parameters)
        {
            parameters.Faction = Faction;
            parameters.InitialHealth = Life;
            parameters.InitialCardsToDrawFromDeck = StartingHandSize;
            parameters.InitialCardsToDrawFromSuperpowerPool = StartingSuperpowerCards;
            parameters.ShuffleDeckAtStartOfGame = ShuffleDeck;
            parameters.ShuffleSuperpowerPoolAtStartOfGame = ShuffleSuperpowerPool;
            parameters.MulliganAtStartOfGame = CanMulligan;
            parameters.InitialSunCount = StartingSunCount;

            if (UseOverrideTable)
            {
                parameters.SuperBlockTable = OverrideBlockMeterTable;
            }

            return new PlayerConfig
            {
                Parameters = parameters,
                DeckId = DeckId,
                HeroId = HeroId,
                HeroSelection = HeroSelectionMode
            };
        }
    }

    [System.Serializable]
    public class BoardEntry
    {
        public string PlantsBoardName;
        public string ZombiesBoardName;
        public List<LaneEntry> Lanes;
        public List<int> BoardAbilities;

        /// <summary>
        /// Default board: five lanes in the order Grass, Water, Water, Water, Highground, and no
        /// board abilities.
        /// </summary>
        public BoardEntry()
        {
            PlantsBoardName = "Lawn_Plants";
            ZombiesBoardName = "Lawn_Zombies";
            Lanes = new List<LaneEntry>
            {
                new LaneEntry { LaneType = LaneType.Grass },
                new LaneEntry { LaneType = LaneType.Water },
                new LaneEntry { LaneType = LaneType.Water },
                new LaneEntry { LaneType = LaneType.Water },
                new LaneEntry { LaneType = LaneType.Highground },
            };
            BoardAbilities = new List<int>();
        }

        /// <summary>
        /// Appends this entry's lanes and ability ids to the lists of a fresh BoardConfig, so lane
        /// order is kept.
        /// </summary>
        public BoardConfig ToBoardConfig()
        {
            var boardConfig = new BoardConfig();
            boardConfig.LaneEntries.AddRange(Lanes);
            boardConfig.BoardAbilities.AddRange(BoardAbilities);
            boardConfig.PlantsBoardName = PlantsBoardName;
            boardConfig.ZombiesBoardName = ZombiesBoardName;

            return boardConfig;
        }
    }
    
    [System.Serializable]
    public class PreGameEntry
    {
        public string Name;
        public string Description;
        public string Narrative;

        /// <summary>
        /// Name and Description become localization keys derived from nodeId, not the texts held in
        /// this entry; Narrative is passed through unchanged. GenerateStrings writes the texts
        /// under the same keys for the same nodeId.
        /// </summary>
        public PreGameConfig ToPreGameConfig(string nodeId)
        {
            var result = new PreGameConfig()
            {
                Name = NodeStringKeys.GetNodeNameKey(nodeId),
                Description = NodeStringKeys.GetNodeDescriptionKey(nodeId),
                Narrative = Narrative
            };

            return result;
        }

        /// <summary>
        /// Writes Name and Description to the writer under the keys that ToPreGameConfig hands out
        /// for this nodeId.
        /// </summary>
        public void GenerateStrings(LocalizedStringWriter writer, string nodeId)
        {
            var nameKey = NodeStringKeys.GetNodeNameKey(nodeId);
            writer.AddString(nameKey, Name);
            var descriptionKey = NodeStringKeys.GetNodeDescriptionKey(nodeId);
            writer.AddString(descriptionKey, Description);
        }
    }

    [System.Serializable]
    public class PostGameEntry
    {
        public const int DEFAULT_SILVER_FOR_LOSS = 5;

        public string RewardPackId = "PlaceholderPack";
        public string Narrative;
        public int Silver;
        /// <summary>
        /// A loss pays 5 silver unless the entry sets another amount.
        /// </summary>
        public int SilverForLoss = DEFAULT_SILVER_FOR_LOSS;
        public List<string> RewardPackIds = new List<string>();

        /// <summary>
        /// Copies fields one to one; RewardPackIds is handed over as the same list object, so later
        /// changes to it are seen through both.
        /// </summary>
        public PostGameConfig ToPostGameConfig()
        {
            return new PostGameConfig()
            {
                RewardPackId = RewardPackId,
                Narrative = Narrative,
                Silver = Silver,
                SilverForLoss = SilverForLoss,
                RewardPackIds = RewardPackIds
            };
        }
    }

    [System.Serializable]
    public class RepresentationEntry
    {
        public NodeRepresentationType Type;
        public string Id;
        public int CardGuid;

        /// <summary>
        /// CardGuid is stored in the config's Guid field.
        /// </summary>
        public RepresentationConfig ToRepresentationConfig()
        {
            return new RepresentationConfig()
            {
                Type = Type,
                Id = Id,
                Guid = CardGuid
            };
        }
    }
}
