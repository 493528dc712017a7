/*
 * Starts the game-over flow. It gathers the match outcome into a GameOverCoordinationRequest,
 * generates and persists rewards on it, reports earned silver to metrics, and hands the request to
 * GameOverFlowCoordinator. Subclasses supply only whether the game was won and whether it was
 * conceded; the base class builds everything else from injected game state. For games in FTUE
 * progression, the funnel event is completed before the flow starts.
 */
using System;
using BravoNor.Application;
using BravoNor.CopernicusEvents;
using BravoNor.Engine;
using BravoNor.Game;
using BravoNor.Multiplayer.Networking;
using BravoNor.Progression;
using BravoNor.Core.Utilities;
using BravoNor.Inventory;

namespace BravoNor.GameOver
{
    public abstract class StartGameOverFlowCommand : HeroesCommand
    {
        [Inject]
        public GameOverFlowCoordinator GameOverFlowCoordinator { private get; set; }
        [Inject]
        public ProgressionUtility ProgressionUtility { private get; set; }
        [Inject]
        public GameModel GameModel { private get; set; }
        [Inject]
        public FunnelProgressTracker FunnelProgressTracker { private get; set; }
        [Inject]
        public PvEProgressTracker PvEProgressTracker { private get; set; }
        [Inject]
        public GameConfig GameConfig { private get; set; }
        [Inject]
        public MatchType MatchType { private get; set; }
        [Inject]
        public PvpModel PvpModel { private get; set; }
        [Inject]
        public CurrentNodeConfigGrabber CurrentNodeConfigGrabber { private get; set; }
        [Inject]
        public GameOverRewardsGenerator GameOverRewardsGenerator { private get; set; }
        [Inject]
        public GameOverRewardsPersister GameOverRewardsPersister { private get; set; }
        [Inject]
        public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }
        [Inject]
        public SendCopernicusGameCurrencyEventSignal SendCopernicusGameCurrencyEventSignal { private get; set; }
        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        public override void Execute()
        {
            // Read once so that the same value feeds both the request and the funnel check below.
            var wasFtueGame = ProgressionUtility.InFtueProgression();
            var firstWinForPveNode = WasFirstWinForPvENode();

            var request = new GameOverCoordinationRequest
            {
                WonGame = WasGameWon(),
                ConceededGame = WasGameConceeded(),
                PlayedAs = GameModel.IsLocalPlayerPlants() ? FactionType.Plants : FactionType.Zombies,
                WasFtueGame = wasFtueGame,
                WasPveGame = !MatchType.IsPvp(),
                PvpMode = PvpModel.Mode,
                FirstWinForNode = firstWinForPveNode,
                NodeConfig = CurrentNodeConfigGrabber.GrabCurrentConfig(),
                ProgressionNode = GameConfig.ProgressionNode
            };

            // Rewards are generated from the filled request, so the request must already hold the
            // outcome, mode and node data.
            AddRewardsToRequest(request);

            if (wasFtueGame)
            {
                FunnelProgressTracker.CompleteEvent(CopernicusFunnelEventsVersionThree.PlantsWin);
            }

            GameOverFlowCoordinator.StartGameOverFlow(request);
        }

        /// <summary>
        /// Generates rewards, reports silver when more than zero was earned, then persists. A null
        /// reward set skips the metric but is still passed to Persist.
        /// </summary>
        private void AddRewardsToRequest(GameOverCoordinationRequest request)
        {
            request.GameRewards = GameOverRewardsGenerator.GenerateRewards(request);

            if (request.GameRewards != null && request.GameRewards.Silver > 0)
            {
                SendCopernicusGameCurrencyEventForSilverEarned(request.GameRewards.Silver);
            }

            GameOverRewardsPersister.Persist(request);
        }

        /// <summary>
        /// Builds a silver currency metric. The source decider gets the won flag and a "lost
        /// without conceding" flag; for example, a plain loss passes false and true, and a
        /// concession passes false and false. If no source comes back, a warning is logged and
        /// nothing is sent.
        /// </summary>
        private void SendCopernicusGameCurrencyEventForSilverEarned(int silverAmount)
        {
            var endGameGameCurrencySourceDecider = new EndGameGameCurrencySourceDecider(MatchType, PvpModel);
            var gameCurrencySource = endGameGameCurrencySourceDecider.GetGameCurrencySource(WasGameWon(), !WasGameWon() && !WasGameConceeded());

            if (!gameCurrencySource.HasValue)
            {
                ChannelLogger.LogWarning("METRICS", "Couldn't get a GameCurrencySource for silver earned; not reporting GameCurrency event.");
                return;
            }

            // The balance after the event is the currently available silver plus the earned
            // amount; this runs before Persist is called.
            var silverBalanceAfterEarningSilver = PlayerInventoryHolder.GetLocalPlayerInventory().GetAvailableSilver() + silverAmount;

            var copernicusGameCurrencyEvent = new CopernicusGameCurrencyEvent
            {
                Source = gameCurrencySource.Value,
                Type = CopernicusGameCurrencyType.Silver,
                SubType = null,
                Amount = silverAmount,
                CurrentBalanceAfterEvent = silverBalanceAfterEarningSilver
            };
            SendCopernicusGameCurrencyEventSignal.Dispatch(copernicusGameCurrencyEvent);
        }

        protected abstract bool WasGameWon();

        protected abstract bool WasGameConceeded();

        /// <summary>
        /// True only for a won PvE game whose node win count is exactly 1; a count of 2 or more, or
        /// a PvP match, gives false.
        /// </summary>
        private bool WasFirstWinForPvENode()
        {
            return WasGameWon()
                && !MatchType.IsPvp()
                && PvEProgressTracker.GetWins(GameConfig.ProgressionNode.ProgressionId, GameConfig.ProgressionNode.NodeIndex) == 1;
        }
    }
}
