/*
 * Serves the AI's game-state scoring numbers from an AiGameStateScoringValuesAsset, which must be
 * assigned before use. Stat-indexed values come from lists that clamp the index into range.
 * Per-card values fall back to global defaults unless a matching override entry enables that
 * field. Mulligan tag scores are looked up by exact tag text, while lane, teamup and threshold
 * values are read straight from the asset.
 */
using System;
using BravoNor.Core.AI;

namespace BravoNor.Game
{
    public class AiGameStateScoringValuesFromAsset : AiGameStateScoringValues
    {
        public AiGameStateScoringValuesAsset AiGameStateScoringValuesAsset;

        /// <summary>
        /// Clamps the sun count into the list's index range, so the last entry covers all higher
        /// counts. For example, with 6 values a count of 9 reads index 5 and -2 reads index 0. The
        /// list must be non-empty.
        /// </summary>
        public float GetCardSunValue(int sunCount)
        {
            int valueIndex = Math.Min(AiGameStateScoringValuesAsset.CardSunValues.Count - 1, Math.Max(0, sunCount));
            return AiGameStateScoringValuesAsset.CardSunValues[valueIndex];
        }

        /// <summary>
        /// Uses the same clamping as GetCardSunValue, applied to attack.
        /// </summary>
        public float GetFighterAttackValue(int attack)
        {
            int valueIndex = Math.Min(AiGameStateScoringValuesAsset.FighterAttackValues.Count - 1, Math.Max(0, attack));
            return AiGameStateScoringValuesAsset.FighterAttackValues[valueIndex];
        }

        public float GetFighterHealthValue(int health)
        {
            int valueIndex = Math.Min(AiGameStateScoringValuesAsset.FighterHealthValues.Count - 1, Math.Max(0, health));
            return AiGameStateScoringValuesAsset.FighterHealthValues[valueIndex];
        }

        public float GetHeroLifeValue(int lifeLeft)
        {
            int valueIndex = Math.Min(AiGameStateScoringValuesAsset.HeroLifeValues.Count - 1, Math.Max(0, lifeLeft));
            return AiGameStateScoringValuesAsset.HeroLifeValues[valueIndex];
        }

        public float GetOpponentCardInHandValue()
        {
            return AiGameStateScoringValuesAsset.OpponentCardInHandBaseValue;
        }

        /// <summary>
        /// The override replaces the base value only if an entry for this GUID exists and its
        /// UseFighterOnBoardBaseValueOverride flag is set. An entry with the flag off still falls
        /// back to the global FighterOnBoardBaseValue.
        /// </summary>
        public float GetFighterValueAdd(int guid)
        {
            var entryIndex = GetOverrideEntryIndexForCardGUID(guid);
            return (entryIndex >= 0 && AiGameStateScoringValuesAsset.CardValueOverrides[entryIndex].UseFighterOnBoardBaseValueOverride) ? AiGameStateScoringValuesAsset.CardValueOverrides[entryIndex].FighterOnBoardBaseValue : AiGameStateScoringValuesAsset.FighterOnBoardBaseValue;
        }

        /// <summary>
        /// Follows the same lookup rule as GetFighterValueAdd, with each getter checking its own
        /// flag, so one entry can override some values and leave others global.
        /// </summary>
        public float GetFighterValueMult(int guid)
        {
            var entryIndex = GetOverrideEntryIndexForCardGUID(guid);
            return (entryIndex >= 0 && AiGameStateScoringValuesAsset.CardValueOverrides[entryIndex].UseFighterOnBoardMultiplierOverride) ? AiGameStateScoringValuesAsset.CardValueOverrides[entryIndex].FighterOnBoardMultiplier : AiGameStateScoringValuesAsset.FighterOnBoardMultiplier;
        }

        public float GetHandValueAdd(int guid)
        {
            var entryIndex = GetOverrideEntryIndexForCardGUID(guid);
            return (entryIndex >= 0 && AiGameStateScoringValuesAsset.CardValueOverrides[entryIndex].UseCardInHandBaseValueOverride) ? AiGameStateScoringValuesAsset.CardValueOverrides[entryIndex].CardInHandBaseValue : AiGameStateScoringValuesAsset.CardInHandBaseValue;
        }

        public float GetHandValueMult(int guid)
        {
            var entryIndex = GetOverrideEntryIndexForCardGUID(guid);
            return (entryIndex >= 0 && AiGameStateScoringValuesAsset.CardValueOverrides[entryIndex].UseCardInHandMultiplierOverride) ? AiGameStateScoringValuesAsset.CardValueOverrides[entryIndex].CardInHandMultiplier : AiGameStateScoringValuesAsset.CardInHandMultiplier;
        }

        public float GetGrassLaneMultiplier()
        {
            return AiGameStateScoringValuesAsset.GrassLaneMultiplier;
        }

        public float GetGrassLaneIndexPenalty()
        {
            return AiGameStateScoringValuesAsset.GrassLaneIndexPenalty;
        }

        public float GetHighgroundLaneMultiplier()
        {
            return AiGameStateScoringValuesAsset.HighgroundLaneMultiplier;
        }

        public float GetHighgroundLaneIndexPenalty()
        {
            return AiGameStateScoringValuesAsset.HighgroundLaneIndexPenalty;
        }

        public float GetWaterLaneMultiplier()
        {
            return AiGameStateScoringValuesAsset.WaterLaneMultiplier;
        }

        public float GetWaterLaneIndexPenalty()
        {
            return AiGameStateScoringValuesAsset.WaterLaneIndexPenalty;
        }

        /// <summary>
        /// Position 0 is the front of the lane; any later position gets 1 plus the behind bonus.
        /// For example, a bonus of 0.25 gives 1.25 for order 1 and 1.0 for order 0.
        /// </summary>
        public float GetAttackBonusForTeamupPosition(int orderInLane)
        {
            var isFirst = orderInLane == 0;
            return isFirst ? 1.0f : 1.0f + AiGameStateScoringValuesAsset.TeamupAttackBonusForBeingBehind;
        }

        /// <summary>
        /// Mirrors the attack bonus: only the front position, order 0, gets 1 plus the front health
        /// bonus.
        /// </summary>
        public float GetHealthBonusForTeamupPosition(int orderInLane)
        {
            var isFirst = orderInLane == 0;
            return isFirst ? 1.0f + AiGameStateScoringValuesAsset.TeamupHealthBonusForBeingInFront : 1.0f;
        }

        public float GetMulliganThresholdForKeepingHand()
        {
            return AiGameStateScoringValuesAsset.MulliganThresholdForKeepingHand;
        }

        /// <summary>
        /// Precondition: the tag is present, as HasMulliganValueForTag reports; GetTagIndex gives
        /// -1 for an absent tag.
        /// </summary>
        public float FindMulliganValueForTag(string tag)
        {
            var tagIndex = GetTagIndex(tag);
            return AiGameStateScoringValuesAsset.MulliganTagValueOverrides[tagIndex].Score;
        }

        public bool HasMulliganValueForTag(string tag)
        {
            var tagIndex = GetTagIndex(tag);
            return tagIndex != -1;
        }

        /// <summary>
        /// Returns the index of the first entry whose Tag equals the given text by ordinal,
        /// case-sensitive string equality, or -1 when the list is null or has no match.
        /// </summary>
        private int GetTagIndex(string tag)
        {
            var entries = AiGameStateScoringValuesAsset.MulliganTagValueOverrides;
            if (entries == null)
            {
                return -1;
            }

            for (int i = 0; i < entries.Count; ++i)
            {
                
                if (entries[i].Tag == tag)
                {
                    return i;
                }
            }

            return -1;
        }

        public int GetDummyGravestoneAttackHealthStat()
        {
            return AiGameStateScoringValuesAsset.DummyGravestoneAttackHealthStat;
        }

        //Utility
        private int GetOverrideEntryIndexForCardGUID(int guid)
        {
            // Searches linearly for the first override entry with this card GUID, so later
            // duplicates are never reached; a null list means no overrides.
            var entries = AiGameStateScoringValuesAsset.CardValueOverrides;
            if (entries == null)
            {
                return -1;
            }

            for (int i = 0; i < entries.Count; ++i)
            {
                if (entries[i].CardEntry.CardGuid == guid)
                {
                    return i;
                }
            }

            return -1;
        }

    }
}
