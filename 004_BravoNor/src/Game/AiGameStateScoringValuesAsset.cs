using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Game
{
    /// <summary>
    /// Editor-tuned weights for scoring game states; the tables are indexed by sun, attack,
    /// health and hero life.
    /// </summary>
    public class AiGameStateScoringValuesAsset : ScriptableObject
    {
        /// <summary>
        /// Every list starts empty on a new asset, including the card and tag override lists, so
        /// nothing is overridden until entries are added in the editor.
        /// </summary>
        public List<float> CardSunValues = new List<float>();
        public List<float> FighterAttackValues = new List<float>();
        public List<float> FighterHealthValues = new List<float>();
        public List<float> HeroLifeValues = new List<float>();
        public float OpponentCardInHandBaseValue;
        public float FighterOnBoardBaseValue;
        public float FighterOnBoardMultiplier;
        public float CardInHandBaseValue;
        public float CardInHandMultiplier;
        public float GrassLaneMultiplier;
        public float GrassLaneIndexPenalty;
        public float HighgroundLaneMultiplier;
        public float HighgroundLaneIndexPenalty;
        public float WaterLaneMultiplier;
        public float WaterLaneIndexPenalty;
        public float TeamupAttackBonusForBeingBehind;
        public float TeamupHealthBonusForBeingInFront;
        public float MulliganThresholdForKeepingHand;
        public List<AiGameStateScoringCardValueOverrides> CardValueOverrides = new List<AiGameStateScoringCardValueOverrides>();
        public List<AiMulliganScoringTagValueOverrides> MulliganTagValueOverrides = new List<AiMulliganScoringTagValueOverrides>();
        public int DummyGravestoneAttackHealthStat;
    }
}
