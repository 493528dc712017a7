/*
 * Fills the star reward fields of a shared gameplay metrics event for a PvP game, then signals
 * that they are recorded. Record writes the mode, stars earned, star balance and rank onto the
 * event passed to the constructor and logs them. It then dispatches the record signal with no
 * payload, so listeners must read the shared event to get the values. The balance and rank come
 * from the PvP data service at the time Record is called.
 */
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.GameOver;
using BravoNor.PVP;

namespace BravoNor.CopernicusEvents
{
    public class PvpStarRewardsRecorder : IPvpStarRewardsRecorder
    {
        private readonly CopernicusGameplayEvent CopernicusGameplayEvent;
        private readonly PvpMode PvpGameMode;
        private readonly IStarRewardsCalculator StarRewardsCalculator;
        private readonly PvpDataService PvpDataService;
        private readonly ChannelLogger ChannelLogger;
        private readonly RecordRankedPvpStarsEarnedSignal RecordRankedPvpStarsEarnedSignal;
        
        public PvpStarRewardsRecorder(
            CopernicusGameplayEvent copernicusGameplayEvent,
            PvpMode pvpMode,
            IStarRewardsCalculator starRewardsCalculator,
            PvpDataService pvpDataService,
            ChannelLogger logger,
            RecordRankedPvpStarsEarnedSignal recordSignal)
        {
            CopernicusGameplayEvent = copernicusGameplayEvent;
            PvpGameMode = pvpMode;
            StarRewardsCalculator = starRewardsCalculator;
            PvpDataService = pvpDataService;
            ChannelLogger = logger;
            RecordRankedPvpStarsEarnedSignal = recordSignal;
        }

        public void Record()
        {
            CopernicusGameplayEvent.PvpGameMode = PvpGameMode;
            // Base stars plus streak stars; for example, 2 base and 1 streak give 3.
            CopernicusGameplayEvent.StarsEarned = StarRewardsCalculator.StarsToGain + StarRewardsCalculator.StreakStarsToGain;
            PvpData pvpData = PvpDataService.GetPvpData();
            CopernicusGameplayEvent.StarBalance = pvpData.stars;
            CopernicusGameplayEvent.PlayerRank = pvpData.rank;
            ChannelLogger.LogDebug("METRICS", 
                $"Recording PvP Star Reward data, GameMode = {PvpGameMode}, StarsEarned = {CopernicusGameplayEvent.StarsEarned}, StarBalance = {pvpData.Stars}, PlayerRank = {pvpData.Rank}");
            
            // The dispatch comes last so that listeners see every field already set.
            RecordRankedPvpStarsEarnedSignal.Dispatch();
        }
    }
}
