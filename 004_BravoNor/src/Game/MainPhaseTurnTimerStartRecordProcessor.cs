/*
 * Starts a main-phase turn timer through the shared timer-start processing, and gives the start
 * animation the injected main-phase completion signal.
 */
namespace BravoNor.Game
{
    using strange.extensions.signal.impl;

    public class MainPhaseTurnTimerStartRecordProcessor : TurnTimerStartRecordProcessor
    {
        [Inject]
        public MainPhaseTurnTimerCompleteSignal TimerCompleteSignal
        {
            private get; 
            set;
        }
        
        protected override Signal<TurnTimerParameters> GetTimerCompleteSignal()
        {
            return TimerCompleteSignal;
        }
    }
}
