/*
 * Implements the AI configuration interface by reading each setting from the assigned
 * AiConfigurationAsset at call time. Because nothing is cached, edits to the asset show up on the
 * next call. The AiConfigurationAsset field must be assigned before any getter runs.
 */
using BravoNor.Core.AI;
using BravoNor.Engine;

namespace BravoNor.Game
{
    public class AiConfigurationFromAsset : AiConfiguration
    {
        public AiConfigurationAsset AiConfigurationAsset;

        public int GetMaxSimulationDepthForScoredPlays()
        {
            return AiConfigurationAsset.MaxSimulationDepthForScoredPlays;
        }

        public int GetMaxSimulationDepthForScoredTargeting()
        {
            return AiConfigurationAsset.MaxSimulationDepthForScoredTargeting;
        }

        public int GetNumberOfTurnsToFinishBeforeScoringPlays()
        {
            return AiConfigurationAsset.TurnsToFinishBeforeScoringPlays;
        }

        public int GetNumberOfTurnsToFinishBeforeScoringTargets()
        {
            return AiConfigurationAsset.TurnsToFinishBeforeScoringTargets;
        }

        public bool ReserveSurpriseCards()
        {
            return AiConfigurationAsset.ReserveSurpriseCards;
        }

        public bool IsDeckStrippingEnabled()
        {
            return AiConfigurationAsset.EnableDeckStripping;
        }

        public int GetMaxPlaysToLookAhead()
        {
            return AiConfigurationAsset.PlaysToLookAhead;
        }
    }
}
