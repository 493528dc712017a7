/*
 * Records ranked PvP star reward metrics at the end of a match that qualifies. Execute goes ahead
 * when the debug flag forces it, or when the match is PvP in ranked mode. It then builds a star
 * rewards calculator from the current and previous rank profile data and runs a recorder that
 * writes onto the shared gameplay event. Any exception along the way is logged as a warning and
 * swallowed, so a failure in metrics does not escape the command.
 */
using System;
using BravoNor.Application;
using BravoNor.Cheats;
using BravoNor.Engine;
using BravoNor.GameOver;
using BravoNor.Multiplayer.Networking;
using BravoNor.PVP;

namespace BravoNor.CopernicusEvents
{
    public class RecordApplicableRankedPvpStarRewardsCommand : HeroesCommand
    {
        [Inject]
        public RecordRankedPvpStarsEarnedSignal RecordRankedPvpStarsEarnedSignal { private get; set; }
        [Inject]
        public PvpRankViewDataProvider PvpRankViewDataProvider { private get; set; }
        [Inject]
        public CopernicusGameplayEvent CopernicusGameplayEvent { private get; set; }
        [Inject]
        public PvpModel PvpModel { private get; set; }
        [Inject]
        public DebugConfig DebugConfig { private get; set; }
        [Inject]
        public MatchType MatchType { private get; set; }
        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }
        [Inject]
        public PvpDataService PvpDataService { private get; set; }

        public override void Execute()
        {
            // && binds tighter than ||, so the debug flag alone is enough, while casual PvP with
            // the flag off is skipped.
            if (DebugConfig.ForceRankedPvpRewardsMoments || MatchType.IsPvp() && PvpModel.Mode == PvpMode.Ranked)
            {
                RecordPvpAndStarRewardMetrics();
            }
        }

        private void RecordPvpAndStarRewardMetrics()
        {
            try
            {
                ChannelLogger.LogVerbose("METRICS", "WinGameWebResponseReceivedSignal received. Recording PvP star rewards metrics.");
                var currentPvpRankProfileData = PvpRankViewDataProvider.GetCurrentProfileData();
                var previousPvpRankProfileData = PvpRankViewDataProvider.GetPreviousProfileData();
                // The calculator receives both profile snapshots so it can derive the stars gained
                // between them.
                var starRewardsCalculator = new StarRewardsCalculator(currentPvpRankProfileData, previousPvpRankProfileData);
                var recorder = new PvpStarRewardsRecorder(CopernicusGameplayEvent,
                    PvpModel.Mode,
                    starRewardsCalculator,
                    PvpDataService,
                    ChannelLogger,
                    RecordRankedPvpStarsEarnedSignal);
                recorder.Record();
            }
            catch (Exception exception)
            {
                // Only the message is logged, not the stack trace.
                ChannelLogger.LogWarning("METRICS", exception.Message);
            }
        }

    }
}
