/*
 * Unity asset holding the AI's tunable settings: simulation depths, turns to finish before
 * scoring, plays looked ahead, and two feature switches.
 */
using UnityEngine;

namespace BravoNor.Game
{
    public class AiConfigurationAsset : ScriptableObject
    {
        public int MaxSimulationDepthForScoredPlays = 1;
        public int MaxSimulationDepthForScoredTargeting = 3;
        public int TurnsToFinishBeforeScoringPlays = 1;
        public int TurnsToFinishBeforeScoringTargets = 1;
        public int PlaysToLookAhead = 1;
        public bool ReserveSurpriseCards = true;
        public bool EnableDeckStripping = true;
    }
}
