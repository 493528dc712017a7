using BravoNor.Engine.Components;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Game {
    /// <summary>
    /// A data asset for deck curve configuration.
    /// </summary>
    public class DeckTheme : ScriptableObject, DeckThemeInterface {
        //Shared across all Decks
        public const int MAX_COST = 10;
        /// <summary>
        /// Index MAX_COST (10) is the last slot of the 11-entry cost arrays, covering costs 0
        /// through 10.
        /// </summary>
        public const int DECK_SIZE = 40;
        public const int MAX_DECK_SIZE = 60;
        public const int SUPERPOWER_SIZE = 4;
        public const int MAX_COPIES = 4;


        // Define data for deck curve

        public List<string> HeroIds;
        public int EffectTargetCount;
        /// <summary>
        /// Eleven entries, one per cost from 0 to MAX_COST. The cost index 10 is written directly,
        /// so the length must stay at least MAX_COST + 1.
        /// </summary>
        public int[] CostTargetCounts = new int[11];
        public float[] CostAffinities = new float[11];
        /// <summary>
        /// Defaults to DECK_SIZE, so every card counts as a fighter unless this is changed.
        /// </summary>
        public int FighterTargetCount = DECK_SIZE;
        public float CardAffinityWeight = 100.0f;
        public float TypeWeight = 1.5f;
        public float RandomWeightMax = 1.3f;
        /// <summary>
        /// One entry for each RarityValue enum member; adding members grows the array
        /// automatically.
        /// </summary>
        public float[] RarityAffinities = new float[Enum.GetValues(typeof(RarityValue)).Length];

        [Serializable]
        public struct AffinityKeyValue {
            public string Key;
            public float Value;
        }

        [Serializable]
        public struct CardAffinityKeyValue {
            public string Key;
            public int CardGuid;
            public float Value;
        }

        public List<AffinityKeyValue> SubtypeAffinities = new List<AffinityKeyValue>();
        public List<AffinityKeyValue> TagAffinities = new List<AffinityKeyValue>();
        public List<CardAffinityKeyValue> CardNameAffinities = new List<CardAffinityKeyValue>();

        /// <summary>
        /// Default values run in the constructor. Serialized asset data set later overrides them.
        /// </summary>
        public DeckTheme() {
            DefaultCurve();
            for (int i = 0; i < RarityAffinities.Length; i++) {
                RarityAffinities[i] = 1.0f;
            }
            for (int i = 0; i < CostAffinities.Length; i++) {
                CostAffinities[i] = 1.0f;
            }
        }

        /// <summary>
        /// The default targets sum to 40, which equals DECK_SIZE: 0+8+8+6+5+4+4+2+1+1+1.
        /// </summary>
        private void DefaultCurve() {
            CostTargetCounts[0] = 0;
            CostTargetCounts[1] = 8;
            CostTargetCounts[2] = 8;
            CostTargetCounts[3] = 6;
            CostTargetCounts[4] = 5;
            CostTargetCounts[5] = 4;
            CostTargetCounts[6] = 4;
            CostTargetCounts[7] = 2;
            CostTargetCounts[8] = 1;
            CostTargetCounts[9] = 1;
            CostTargetCounts[MAX_COST] = 1;
        }

        public ICollection<string> GetHeroIds() {
            // May be null if the field is never set; DeckThemeProvider calls Contains on this
            // value.
            return HeroIds;
        }

        public int[] GetCostTargetCounts() {
            return CostTargetCounts;
        }

        public float[] GetCostAffinities() {
            return CostAffinities;
        }

        /// <summary>
        /// The file name for this deck theme.
        /// </summary>
        public string Name {
            // Comes from the ScriptableObject name.
            get { return name; }
        }

        /// <summary>
        /// The number of non-effect cards in the deck. Defaults to the entire deck.
        /// </summary>
        public int GetFighterTargetCount() {
            return FighterTargetCount;
        }

        /// <summary>
        /// The number of Effect-type cards to include in the deck.
        /// </summary>
        public int GetEffectTargetCount() {
            return EffectTargetCount;
        }

        /// <summary>
        /// The weight to use when scoring each card type.
        /// </summary>
        public float GetTypeWeight() {
            return TypeWeight;
        }

        public float[] GetRarityAffinities() {
            return RarityAffinities;
        }

        public IList<AffinityKeyValue> GetSubtypeAffinities() {
            return SubtypeAffinities;
        }

        public IList<AffinityKeyValue> GetTagAffinities() {
            return TagAffinities;
        }

        public IList<CardAffinityKeyValue> GetCardNameAffinities() {
            return CardNameAffinities;
        }

        /// <summary>
        /// The maximum final weight applied to a randomly selected card.
        /// </summary>
        public float GetRandomWeightMax() {
            return RandomWeightMax;
        }
    }
}
