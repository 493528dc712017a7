/*
 * Declares the pacing settings for a match as float timings, plus two flags for whether certain
 * phases end without waiting. Five timings can be read and written; the other timings and both
 * flags are read-only through this contract.
 */
using System;
using System.Collections.Generic;

namespace BravoNor.Game
{
    public interface GamePaceConfig
    {
        float AiThinkingDelay { get; set; }
        float AiPlayCardDelay { get; set; }
        float EndGameDelay { get; set; }
        float MinimumTimeToShowPhaseText { get; set; }
        float AttackSpeedBonus { get; set; }
        float RevealDelay { get; }
        float HeroIntroDelay { get; }
        float RevealTooltipTime { get; }
        float BuffDelayTime { get; }
        float ConcedeMessageTime { get; }
        bool ShouldAutoSkipSurprisePhase { get; }
        bool ShouldAutoEndSuperBlockPhase { get; }
        /// <summary>
        /// Each entry maps a type to a function that returns a float, so the delay is worked out
        /// when it is looked up, not stored as a fixed number.
        /// </summary>
        Dictionary<Type, Func<float>> RecordDelayMap { get; set; }

        /// <summary>
        /// Deserialize takes no input and returns nothing, so any effect it has lands on the
        /// implementer's own state.
        /// </summary>
        void Deserialize();
    }
}
