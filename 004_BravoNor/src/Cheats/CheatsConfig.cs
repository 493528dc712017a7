/*
 * Holds the mutable cheat settings as plain auto-properties, and CheatsBinder binds it as the
 * cross-context DebugConfig singleton. Every value starts at its type default, false or 0, until a
 * debug node writes it.
 */
namespace BravoNor.Cheats
{
    public class CheatsConfig : DebugConfig
    {
        public CheatsConfig()
            : base()
        { }

        public bool PerformanceMetricsVisible { get; set; }

        public bool AlwaysShowReturnToHqButtonOnYouWonSummary { get; set; }

        /// <summary>
        /// SetLoadDelayAmountDebugNode writes this from its fixed list of delay values.
        /// </summary>
        public float AsyncLoadingDelayAmount { get; set; }

        public bool UseCheatsPurchaseFlow { get; set; }

        public bool DraperClientTestAttribute { get; set; }

        public bool ShowOldSplashScreen { get; set; }

        public bool CopernicusFullThrottle { get; set; }

        public bool SyncUserDevelopmentSwitch { get; set; }

        public bool UseGatsDraperAttributes { get; set; }

        public bool ForceRankedPvpRewardsMoments { get; set; }

        public bool UseFakeRankUpRewards { get; set; }

        public bool UseFakeTierUpRewards { get; set; }

        public int FakeGemRewardAmount { get; set; }

        public bool UseFasterAbilityAnimations { get; set; }

        /// <summary>
        /// Both retry counts stay 0 until set, which matches what NoCheatsConfig always returns.
        /// </summary>
        public int ForcedPvpPollingRetries { get; set; }

        public int ForcedPvpSendingRetries { get; set; }
    }
}
