using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// Static definition of one card, keyed by its guid. Components are the card entity's
    /// components as defined in the card data; CardEntityFactory copies them onto every entity it
    /// makes for this card.
    /// </summary>
    public class CardData
    {
        public int Id;
        public List<string> Tags = new List<string>();
        public bool IsAquatic;
        public List<Component> Components = new List<Component>();

        // What the app shows and rules on outside the engine: the card's art (BaseId names its
        // frame, PrefabName its view), faction and colour, set and rarity, the printed numbers,
        // its kind, whether it may be collected and what crafting it costs or gives.
        public int BaseId;
        public string PrefabName;
        public FactionType Faction;
        public CardColor Color;
        public string Set;
        public RarityValue Rarity;
        public string SetAndRarityKey;
        public List<string> SubTypes = new List<string>();
        public int DisplaySunCost;
        public int DisplayAttack;
        public int DisplayHealth;
        public bool IsFighter;
        public bool IsPower;
        public bool IsPrimaryPower;
        public bool Usable = true;
        public bool IgnoreDeckLimit;
        public int CraftingBuy;
        public int CraftingSell;

        // Weights the automatic deck builder gives to subtypes, tags and other cards (by guid)
        // that go well with this card; each list of weights pairs with the list before it.
        public List<string> SubtypeAffinities = new List<string>();
        public List<float> SubtypeAffinityWeights = new List<float>();
        public List<string> TagAffinities = new List<string>();
        public List<float> TagAffinityWeights = new List<float>();
        public List<int> CardAffinities = new List<int>();
        public List<float> CardAffinityWeights = new List<float>();
    }
}
