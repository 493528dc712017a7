using System;
using BravoNor.Core.Utilities;
using BravoNor.Game;
using BravoNor.LocalDataStore;
using BravoNor.Multiplayer.Networking;

namespace BravoNor.CopernicusEvents
{
    /// <summary>
    /// Follows one game for the Gameplay metric: who plays what where, how the game ended and how
    /// long it took. The metric is sent once the game has ended. A PvP match's id is kept in the
    /// local data while it runs, so a match left by closing the app is reported on the next start.
    /// </summary>
    public class CopernicusGameplayTracker
    {
        [Inject]
        public CopernicusGameplayEvent CopernicusGameplayEvent { private get; set; }

        [Inject]
        public GameConfig GameConfig { private get; set; }

        [Inject]
        public MatchType MatchType { private get; set; }

        [Inject]
        public PvpModel PvpModel { private get; set; }

        [Inject]
        public LocalDataProvider LocalDataProvider { private get; set; }

        [Inject]
        public GameWonSignal GameWonSignal { private get; set; }

        [Inject]
        public GameLostSignal GameLostSignal { private get; set; }

        [Inject]
        public PlayerConceededSignal PlayerConceededSignal { private get; set; }

        [Inject]
        public OpponentConcededSignal OpponentConcededSignal { private get; set; }

        [Inject]
        public GameEndedSignal GameEndedSignal { private get; set; }

        [Inject]
        public SendCopernicusGameplayEventSignal SendCopernicusGameplayEventSignal { private get; set; }

        /// <summary>
        /// Set by StartTracking and read by HandleGameEnded to work out the game length.
        /// </summary>
        private DateTime GameStartTime;

        private CopernicusGameplayEndOfGameState EndOfGameState;

        /// <summary>
        /// A new Guid is made on each StartTracking call, so every tracked game gets its own id.
        /// </summary>
        public Guid UniqueGameId { get; private set; }

        /// <summary>
        /// Call once per game. Each call adds all five listeners again, and only HandleGameEnded
        /// removes its own listener afterwards.
        /// </summary>
        public void StartTracking()
        {
            UniqueGameId = Guid.NewGuid();
            GameStartTime = DateTime.UtcNow;
            // A game that never reaches its end was left by closing the app.
            EndOfGameState = CopernicusGameplayEndOfGameState.QuitApp;

            // Set before the PvP branch below because that branch and HandleGameEnded both read
            // IsPvPMatch.
            CopernicusGameplayEvent.IsPvPMatch = MatchType.IsPvp();
            CopernicusGameplayEvent.HeroUsed = GameConfig.PlayerSelectionData.HeroId;
            CopernicusGameplayEvent.PlayerDeckId = GameConfig.PlayerSelectionData.DeckId;
            // OpponentSelectionData may be null, and then OpponentHeroId is null too.
            CopernicusGameplayEvent.OpponentHeroId = GameConfig.OpponentSelectionData?.HeroId;
            CopernicusGameplayEvent.ProgressionId = GameConfig.ProgressionNode.ProgressionId.ToString();
            CopernicusGameplayEvent.NodeId = GameConfig.ProgressionNode.NodeId;
            if (CopernicusGameplayEvent.IsPvPMatch)
            {
                CopernicusGameplayEvent.PvpMatchId = PvpModel.MatchmakingTicket;
                CopernicusGameplayEvent.PvpGameMode = PvpModel.Mode;
                // Persisted straight away, so the match id survives an app close that comes before
                // the game ends.
                SetLastKnownPvpMatchId(PvpModel.MatchmakingTicket);
            }

            GameWonSignal.AddListener(HandleGameWon);
            GameLostSignal.AddListener(HandleGameLost);
            PlayerConceededSignal.AddListener(HandlePlayerConceded);
            OpponentConcededSignal.AddListener(HandleOpponentConceded);
            GameEndedSignal.AddListener(HandleGameEnded);
        }

        /// <summary>
        /// Returns QuitApp until one of the end signals has been handled.
        /// </summary>
        public CopernicusGameplayEndOfGameState GetEndOfGameState()
        {
            return EndOfGameState;
        }

        /// <summary>
        /// Each end handler overwrites EndOfGameState. The last one to run before GameEnded is the
        /// state that gets sent.
        /// </summary>
        private void HandleGameWon(MatchResult result)
        {
            EndOfGameState = CopernicusGameplayEndOfGameState.Won;
        }

        private void HandleGameLost(MatchResult result)
        {
            EndOfGameState = CopernicusGameplayEndOfGameState.Lost;
        }

        private void HandlePlayerConceded(MatchResult result)
        {
            EndOfGameState = CopernicusGameplayEndOfGameState.PlayerConceded;
        }

        private void HandleOpponentConceded(MatchResult result)
        {
            EndOfGameState = CopernicusGameplayEndOfGameState.OpponentConceded;
        }

        private void HandleGameEnded()
        {
            // Removed first, so a second GameEnded dispatch does not send the metric again.
            GameEndedSignal.RemoveListener(HandleGameEnded);
            // For example, a game that ran 3 minutes 30 seconds records 210.
            CopernicusGameplayEvent.GameTimeSeconds = (float)(DateTime.UtcNow - GameStartTime).TotalSeconds;
            CopernicusGameplayEvent.EndOfGameState = EndOfGameState;
            if (CopernicusGameplayEvent.IsPvPMatch)
            {
                // Clearing the stored id marks the PvP match as reported, so it is not reported
                // again on the next start.
                SetLastKnownPvpMatchId(string.Empty);
            }
            // Dispatched only after every field is filled and the local data is persisted.
            SendCopernicusGameplayEventSignal.Dispatch();
        }

        private void SetLastKnownPvpMatchId(string matchId)
        {
            // Written and persisted together, so the stored id never lags the current match.
            LocalDataProvider.GetLocalData().LastKnownPvpMatchId = matchId;
            LocalDataProvider.PersistLocalData();
        }
    }
}
