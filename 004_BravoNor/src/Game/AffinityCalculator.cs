/*
 * Scores how well a candidate card fits a deck being built automatically, as separate numbers for
 * cost, fighter-or-effect type, rarity, synergy with cards already chosen, and fit with the deck
 * theme. Cost and type scores grow with how many cards the theme still wants in the candidate's
 * bucket, and they fall to zero once the deck holds enough. Team and theme scores multiply
 * subtype, tag and named-card matches, and an absent match counts as 1 rather than 0. Card lookups
 * by id go through the injected CardDataProvider, which must be set before scoring.
 */
using System;
using System.Collections.Generic;
using BravoNor.Core.Utilities;

namespace BravoNor.Game
{
    public class AffinityCalculator
    {
        [Inject]
        public CardDataProvider CardDataProvider { private get; set; }

        /// <summary>
        /// Costs at or above the last index of the theme's target-count array share one bucket.
        /// Example: with 8 target counts, a cost-9 candidate uses index 7; if the target there is 4
        /// and the deck holds one cost-7 and two cost-9 cards, existing is 3 and the result is
        /// costAffinities[7] * 1. A negative cost scores 0, and an overfilled bucket also scores 0
        /// because missing is floored at 0.
        /// </summary>
        public virtual float GetCostAffinity(AutoDeckBuilder.Candidate candidate, List<int> cardIds, DeckThemeInterface theme)
        {
            var costTargetCounts = theme.GetCostTargetCounts();
            var costAffinities = theme.GetCostAffinities();
            var cost = Math.Min(candidate.Data.DisplaySunCost, costTargetCounts.Length - 1);
            if (cost < 0)
            {
                return 0f;
            }

            var targetCount = costTargetCounts[cost];
            var existingCount = GetExistingCardCountForCost(cardIds, cost);
            // Only the last bucket also counts cards costing more, so it covers every cost from
            // that index up.
            if (cost == costTargetCounts.Length - 1)
            {
                existingCount += cardIds.FindAll(id => CardDataProvider.GetCardData(id).DisplaySunCost > cost).Count;
            }
            var missingCount = Math.Max(targetCount - existingCount, 0);
            return costAffinities[cost] * missingCount;
        }

        /// <summary>
        /// Fighters and non-fighters are counted separately against their own theme target. For
        /// example, a target of 10 fighters with 7 in the deck gives 3 * the type weight.
        /// </summary>
        public virtual float GetTypeAffinity(AutoDeckBuilder.Candidate candidate, List<int> cardIds, DeckThemeInterface theme)
        {
            var existingCount = GetExistingTypeCount(cardIds, candidate.Data.IsFighter);
            var targetCount = candidate.Data.IsFighter ? theme.GetFighterTargetCount() : theme.GetEffectTargetCount();
            var missingCount = Math.Max(targetCount - existingCount, 0);
            return theme.GetTypeWeight() * missingCount;
        }

        public virtual float GetRarityAffinity(AutoDeckBuilder.Candidate candidate, DeckThemeInterface theme)
        {
            var rarityAffinities = theme.GetRarityAffinities();
            // Indexes the theme's array by the rarity's underlying integer value, so the array
            // needs an entry for each rarity value used.
            return rarityAffinities[(int)candidate.Data.Rarity];
        }

        /// <summary>
        /// Measures how the candidate's own affinity lists match the chosen cards. Each of the
        /// three parts is mapped so a near-zero result becomes 1. For example, no subtype match (0
        /// → 1), a tag product of 1.5 and no named-card match (0 → 1) give 1.5 instead of 0.
        /// </summary>
        public virtual float GetTeamAffinity(AutoDeckBuilder.Candidate candidate, List<int> cardIds)
        {
            var subtypeWeight = CalculateSubtypeWeight(candidate.Data.SubtypeAffinities, candidate.Data.SubtypeAffinityWeights, cardIds);
            subtypeWeight = GetMultipliableAffinityValue(subtypeWeight);
            var tagWeight = CalculateTagWeight(candidate.Data.TagAffinities, candidate.Data.TagAffinityWeights, cardIds);
            tagWeight = GetMultipliableAffinityValue(tagWeight);
            var cardFriendWeight = CalculateCardFriendWeight(candidate.Data.CardAffinities, candidate.Data.CardAffinityWeights, cardIds);
            cardFriendWeight = GetMultipliableAffinityValue(cardFriendWeight);
            return subtypeWeight * tagWeight * cardFriendWeight;
        }

        /// <summary>
        /// Runs the same three checks the other way round: the theme's affinity lists are tested
        /// against a one-card list holding only the candidate's GUID.
        /// </summary>
        public virtual float GetThemeAffinity(AutoDeckBuilder.Candidate candidate, DeckThemeInterface theme)
        {
            var candidateIds = new List<int> { candidate.GUID };

            List<string> affinities;
            List<float> weights;

            SplitList(theme.GetSubtypeAffinities(), out affinities, out weights);
            var subtypeWeight = CalculateSubtypeWeight(affinities, weights, candidateIds);
            subtypeWeight = GetMultipliableAffinityValue(subtypeWeight);

            SplitList(theme.GetTagAffinities(), out affinities, out weights);
            var tagWeight = CalculateTagWeight(affinities, weights, candidateIds);
            tagWeight = GetMultipliableAffinityValue(tagWeight);

            List<int> cardGuids;
            SplitList(theme.GetCardNameAffinities(), out cardGuids, out weights);
            var cardFriendWeight = CalculateCardFriendWeight(cardGuids, weights, candidateIds);
            cardFriendWeight = GetMultipliableAffinityValue(cardFriendWeight);

            return subtypeWeight * tagWeight * cardFriendWeight;
        }

        /// <summary>
        /// Keys are lowercased before they are matched against card subtypes and tags.
        /// </summary>
        private void SplitList(IList<DeckTheme.AffinityKeyValue> affinityKeyValues, out List<string> affinities, out List<float> weights)
        {
            affinities = new List<string>();
            weights = new List<float>();
            for (int i = 0; i < affinityKeyValues.Count; ++i)
            {
                affinities.Add(affinityKeyValues[i].Key.ToLower());
                weights.Add(affinityKeyValues[i].Value);
            }
        }

        private void SplitList(IList<DeckTheme.CardAffinityKeyValue> cardAffinityKeyValues, out List<int> cardGuids, out List<float> weights)
        {
            cardGuids = new List<int>();
            weights = new List<float>();
            for (int i = 0; i < cardAffinityKeyValues.Count; ++i)
            {
                cardGuids.Add(cardAffinityKeyValues[i].CardGuid);
                weights.Add(cardAffinityKeyValues[i].Value);
            }
        }

        /// <summary>
        /// Sums the weights of every subtype found on at least one card, so a subtype counts once
        /// however many cards share it. An empty list gives 0.
        /// </summary>
        private float CalculateSubtypeWeight(IList<string> subtypeAffinities, IList<float> affinityWeights, List<int> cardIds)
        {
            float weight = 0f;
            for (int i = 0; i < subtypeAffinities.Count; ++i)
            {
                weight += GetSubtypeModifier(subtypeAffinities[i], cardIds) * affinityWeights[i];
            }

            return weight;
        }

        /// <summary>
        /// Multiplies rather than sums: each tag contributes its weight if any card has it, and
        /// otherwise contributes 1 through the near-zero mapping. Example: weights 2 and 0.5 with
        /// only the first tag present give 2 * 1 = 2. An empty list gives 1.
        /// </summary>
        private float CalculateTagWeight(IList<string> affinities, IList<float> affinityWeights, List<int> cardIds)
        {
            float weight = 1f;
            for (int i = 0; i < affinities.Count; ++i)
            {
                weight *= GetMultipliableAffinityValue(GetTagModifier(affinities[i], cardIds) * affinityWeights[i]);
            }

            return weight;
        }

        /// <summary>
        /// Sums the weights of named cards whose GUID is in cardIds; cards not in the list add 0.
        /// </summary>
        private float CalculateCardFriendWeight(IList<int> affinities, IList<float> affinityWeights, List<int> cardIds)
        {
            float weight = 0f;
            for (int i = 0; i < affinities.Count; ++i)
            {
                weight += GetCardFriendModifier(affinities[i], cardIds) * affinityWeights[i];
            }

            return weight;
        }

        private int GetExistingCardCountForCost(List<int> cardIds, int targetCost)
        {
            var matchingCards = cardIds.FindAll(id =>
            {
                CardData cardData = CardDataProvider.GetCardData(id);
                return cardData.DisplaySunCost == targetCost;
            });
            return matchingCards.Count;
        }

        private int GetExistingTypeCount(List<int> cardIds, bool fighter)
        {
            var matchingCards = cardIds.FindAll(id =>
            {
                CardData cardData = CardDataProvider.GetCardData(id);
                return cardData.IsFighter == fighter;
            });
            return matchingCards.Count;
        }

        private float GetSubtypeModifier(string subtype, IEnumerable<int> cardIds)
        {
            foreach (int cardId in cardIds)
            {
                CardData cardData = CardDataProvider.GetCardData(cardId);
                if (cardData.SubTypes.Contains(subtype))
                {
                    return 1f;
                }
            }

            return 0f;
        }

        /// <summary>
        /// Turns any value within 0.001 of zero into 1 so it is neutral in a product; other values,
        /// including negatives, pass through unchanged.
        /// </summary>
        public float GetMultipliableAffinityValue(float value)
        {
            return Math.Abs(value) < 0.001 ? 1f : value;
        }

        private float GetTagModifier(string tag, IEnumerable<int> cardIds)
        {
            foreach (int cardId in cardIds)
            {
                CardData cardData = CardDataProvider.GetCardData(cardId);
                if (cardData.Tags.Contains(tag))
                {
                    return 1f;
                }
            }

            return 0f;
        }

        private float GetCardFriendModifier(int cardId, List<int> cardIds)
        {
            return cardIds.Contains(cardId) ? 1f : 0f;
        }
    }
}
