/*
 * Works out the silver and booster packs a finished game gives the local player. GenerateRewards
 * picks the PvE or PvP branch and then applies a cap. When SilverCardsInfoProvider reports enough
 * silver already, silver is zeroed and MaxSilverAcquired is set, and RewardsCoordinator later
 * reads that flag to decide on the no-more-silver explanation. PvE amounts come from the node's
 * PostGameConfig plus a GatsClient integer delta. PvP amounts come straight from GatsClient keys,
 * each lookup paired with a DEFAULT_ constant.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Inventory;
using strange.extensions.context.api;
using System;
using System.Collections.Generic;

namespace BravoNor.GameOver
{
    public class ClientGameOverRewardsGenerator : GameOverRewardsGenerator
    {
        /// <summary>
        /// These keys are looked up through GatsClient.GetIntegerProperty, each passed together
        /// with the DEFAULT_ constant of the same meaning below.
        /// </summary>
        const string GATS_CASUAL_PVP_WIN_SILVER_REWARDS_KEY = "casualPvpWinSilver";
        const string GATS_CASUAL_PVP_LOSS_SILVER_REWARDS_KEY = "casualPvpLossSilver";
        const string GATS_RANKED_PVP_WIN_SILVER_REWARDS_KEY = "rankedPvpWinSilver";
        const string GATS_RANKED_PVP_LOSS_SILVER_REWARDS_KEY = "rankedPvpLossSilver";
        const string GATS_PVE_LOSS_SILVER_DELTA = "pveLossSilverDelta";
        const string GATS_PVE_WIN_SILVER_DELTA = "pveWinSilverDelta";
        const string GATS_PVE_BOSS_WIN_SILVER_DELTA = "pveBossWinSilverDelta";
        const int DEFAULT_CASUAL_PVP_WIN_SILVER_REWARDS = 15;
        const int DEFAULT_CASUAL_PVP_LOSS_SILVER_REWARDS = 5;
        const int DEFAULT_RANKED_PVP_WIN_SILVER_REWARDS = 20;
        const int DEFAULT_RANKED_PVP_LOSS_SILVER_REWARDS = 5;
        /// <summary>
        /// The PvE deltas default to zero, so with no override the node's configured silver is used
        /// unchanged.
        /// </summary>
        const int DEFAULT_PVE_LOSS_SILVER_DELTA = 0;
        const int DEFAULT_PVE_WIN_SILVER_DELTA = 0;
        const int DEFAULT_PVE_BOSS_WIN_SILVER_DELTA = 0;
        [Inject] public GatsClientInterface GatsClient { private get; set; }
        [Inject] public PackDataModel PackDataModel { private get; set; }
        [Inject] public SilverCardsInfoProvider SilverCardsInfoProvider { private get; set; }

        public Rewards GenerateRewards(GameOverCoordinationRequest request)
        {
            var rewards = request.WasPveGame
                ? GeneratePveRewards(request)
                : GeneratePvpRewards(request);

            // This runs after either branch, so the cap applies to PvE and PvP alike. Packs are
            // kept even when silver is zeroed.
            if (SilverCardsInfoProvider.HasEnoughSilverAlready())
            {
                rewards.Silver = 0;
                rewards.MaxSilverAcquired = true;
            }

            return rewards;
        }

        private Rewards GeneratePveRewards(GameOverCoordinationRequest request)
        {
            var rewards = new Rewards();
            // Both conditions are needed. A repeat win on an already beaten node falls through and
            // returns a new Rewards with neither silver nor packs assigned.
            if (request.FirstWinForNode && request.WonGame)
            {
                rewards.Silver = SilverRewardForPveWin(request);
                rewards.Packs = GeneratePacks(request);
            }

            // Only a loss that was played out earns loss silver. A conceded loss, like a repeat
            // win, assigns nothing.
            if (!request.WonGame && !request.ConceededGame)
            {
                rewards.Silver = SilverRewardForPveLoss(request);
            }

            return rewards;
        }

        private int SilverRewardForPveLoss(GameOverCoordinationRequest request)
        {
            var silverRewards = request.NodeConfig.PostGameConfig.SilverForLoss;
            var delta = GatsClient.GetIntegerProperty(GATS_PVE_LOSS_SILVER_DELTA, DEFAULT_PVE_LOSS_SILVER_DELTA);
            // The result is clamped at zero so a negative delta cannot give negative silver. For
            // example, SilverForLoss 10 with delta -15 gives Max(0, -5) = 0.
            return Math.Max(0, silverRewards + delta);
        }

        private int SilverRewardForPveWin(GameOverCoordinationRequest request)
        {
            // Boss and normal nodes use the same PostGameConfig.Silver base and differ only in
            // which delta key is added. For example, Silver 30 with a boss delta of 5 gives 35.
            if (request.ProgressionNode.IsBossNode)
            {
                var silverRewards = request.NodeConfig.PostGameConfig.Silver;
                var delta = GatsClient.GetIntegerProperty(GATS_PVE_BOSS_WIN_SILVER_DELTA, DEFAULT_PVE_BOSS_WIN_SILVER_DELTA);
                return Math.Max(0, silverRewards + delta);
            }
            else
            {
                var silverRewards = request.NodeConfig.PostGameConfig.Silver;
                var delta = GatsClient.GetIntegerProperty(GATS_PVE_WIN_SILVER_DELTA, DEFAULT_PVE_WIN_SILVER_DELTA);
                return Math.Max(0, silverRewards + delta);
            }
        }

        private List<UnopenedBoosterPack> GeneratePacks(GameOverCoordinationRequest request)
        {
            var packIds = request.NodeConfig.PostGameConfig.RewardPackIds;
            // For FTUE games, packs are generated against a newly constructed PlayerInventory
            // instead of through the one-argument overload. ClientGameOverRewardsPersister also
            // skips storing packs for FTUE games.
            return request.WasFtueGame
                ? PackDataModel.GenerateUnopenedBoosterPacks(packIds, new PlayerInventory())
                : PackDataModel.GenerateUnopenedBoosterPacks(packIds);
        }

        private Rewards GeneratePvpRewards(GameOverCoordinationRequest request)
        {
            var rewards = new Rewards();

            // A conceded PvP loss earns nothing. A played-out loss still earns the mode's loss
            // silver, which defaults to 5 for both casual and ranked.
            if (!request.WonGame && request.ConceededGame)
            {
                return rewards;
            }

            // A mode not listed here leaves Silver as the new Rewards set it.
            switch (request.PvpMode)
            {
                case PvpMode.Casual:
                    rewards.Silver = request.WonGame
                        ? GatsClient.GetIntegerProperty(GATS_CASUAL_PVP_WIN_SILVER_REWARDS_KEY, DEFAULT_CASUAL_PVP_WIN_SILVER_REWARDS)
                        : GatsClient.GetIntegerProperty(GATS_CASUAL_PVP_LOSS_SILVER_REWARDS_KEY, DEFAULT_CASUAL_PVP_LOSS_SILVER_REWARDS);
                    break;
                case PvpMode.Ranked:
                    rewards.Silver = request.WonGame 
                        ? GatsClient.GetIntegerProperty(GATS_RANKED_PVP_WIN_SILVER_REWARDS_KEY, DEFAULT_RANKED_PVP_WIN_SILVER_REWARDS)
                        : GatsClient.GetIntegerProperty(GATS_RANKED_PVP_LOSS_SILVER_REWARDS_KEY, DEFAULT_RANKED_PVP_LOSS_SILVER_REWARDS);
                    break;
                // Challenge matches never award silver, whatever the outcome.
                case PvpMode.Challenge:
                    rewards.Silver = 0;
                    break;
            }

            return rewards;
        }
    }
}
