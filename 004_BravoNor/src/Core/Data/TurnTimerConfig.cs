namespace BravoNor.Core.Data
{
    /// <summary>
    /// The turn timers of a match (DataAssets/TurnTimers/TurnTimerConfig), in milliseconds.
    /// </summary>
    public class TurnTimerConfig
    {
        /// <summary>
        /// Each phase field starts as its own PhaseTime instance, so a new config has no null
        /// phase.
        /// </summary>
        public PhaseTime MulliganPhaseTime = new PhaseTime();
        public PhaseTime PlantMainPhaseTime = new PhaseTime();
        public PhaseTime ZombieMainPhaseTime = new PhaseTime();
        public PhaseTime ZombieSurprisePhaseTime = new PhaseTime();
        public PhaseTime SelectTargetTime = new PhaseTime();
        public PhaseTime SuperblockTime = new PhaseTime();
        public long TimeToWaitForOpponent;
        public int WaitForOpponentSpinnerDelay;
    }
}
