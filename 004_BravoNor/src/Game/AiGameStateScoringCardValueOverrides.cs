/*
 * Serializable per-card entry that can replace the global fighter-on-board and card-in-hand base
 * values and multipliers. Each value applies only when its paired Use…Override flag is set.
 */
using System;

namespace BravoNor.Game
{
    [Serializable]
    public class AiGameStateScoringCardValueOverrides
    {
        public CardEntry CardEntry;
        public bool UseFighterOnBoardBaseValueOverride;
        public float FighterOnBoardBaseValue;
        public bool UseFighterOnBoardMultiplierOverride;
        public float FighterOnBoardMultiplier;
        public bool UseCardInHandBaseValueOverride;
        public float CardInHandBaseValue;
        public bool UseCardInHandMultiplierOverride;
        public float CardInHandMultiplier;
    }
}
