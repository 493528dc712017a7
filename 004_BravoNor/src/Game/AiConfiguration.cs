namespace BravoNor.Core.AI
{
    /// <summary>
    /// How far the AI looks ahead and which of its rules are on.
    /// </summary>
    public interface AiConfiguration
    {
        int GetMaxSimulationDepthForScoredPlays();

        int GetMaxSimulationDepthForScoredTargeting();

        int GetNumberOfTurnsToFinishBeforeScoringPlays();

        int GetNumberOfTurnsToFinishBeforeScoringTargets();

        bool ReserveSurpriseCards();

        bool IsDeckStrippingEnabled();

        int GetMaxPlaysToLookAhead();
    }
}
