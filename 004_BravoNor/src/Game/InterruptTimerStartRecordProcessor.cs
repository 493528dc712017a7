/*
 * Starts an interrupt-phase turn timer through the shared timer-start processing, and gives the
 * start animation the injected interrupt-phase completion signal.
 */
namespace BravoNor.Game
{
    using strange.extensions.signal.impl;

    public class InterruptTimerStartRecordProcessor : TurnTimerStartRecordProcessor
    {
        [Inject]
        public InterruptPhaseTurnTimerCompleteSignal TimerCompleteSignal
        {
            private get; 
            set;
        }

        protected override strange.extensions.signal.impl.Signal<TurnTimerParameters> GetTimerCompleteSignal()
        {
            return TimerCompleteSignal;
        }
    }
}
