namespace BravoNor.Cheats
{
    /// <summary>
    /// Debug switches read across the app; CheatsConfig lets the debug menu change them,
    /// NoCheatsConfig keeps them off.
    /// </summary>
    public interface DebugConfig
    {
        /// <summary>
        /// Every member has a setter, so even an implementation that keeps the switches off must
        /// accept writes.
        /// </summary>
        bool PerformanceMetricsVisible { get; set; }

        bool AlwaysShowReturnToHqButtonOnYouWonSummary { get; set; }

        /// <summary>
        /// AsyncLoadingDelayAmount is the only float member. FakeGemRewardAmount and the two retry
        /// counts are ints, and all others are bools.
        /// </summary>
        float AsyncLoadingDelayAmount { get; set; }

        bool UseCheatsPurchaseFlow { get; set; }

        bool DraperClientTestAttribute { get; set; }

        bool ShowOldSplashScreen { get; set; }

        bool CopernicusFullThrottle { get; set; }

        bool SyncUserDevelopmentSwitch { get; set; }

        bool UseGatsDraperAttributes { get; set; }

        bool ForceRankedPvpRewardsMoments { get; set; }

        bool UseFakeRankUpRewards { get; set; }

        bool UseFakeTierUpRewards { get; set; }

        int FakeGemRewardAmount { get; set; }

        bool UseFasterAbilityAnimations { get; set; }

        int ForcedPvpPollingRetries { get; set; }

        int ForcedPvpSendingRetries { get; set; }
    }
}
