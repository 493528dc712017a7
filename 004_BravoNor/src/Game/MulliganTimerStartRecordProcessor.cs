/*
 * Starts the mulligan timer through the shared timer-start processing. It supplies the mulligan
 * completion signal and marks the timer parameters as being for mulligans, in addition to the
 * local-player flag set by the base class.
 */
namespace BravoNor.Game 
{
    using Engine.Records;

    public class MulliganTimerStartRecordProcessor : TurnTimerStartRecordProcessor 
    {
        [Inject]
        public MulliganPhaseTurnTimerCompleteSignal MulliganTimerCompleteSignal
        {
            private get;
            set;
        }
        
        protected override strange.extensions.signal.impl.Signal<TurnTimerParameters> GetTimerCompleteSignal()
        {
            return MulliganTimerCompleteSignal;
        }

        protected override TurnTimerParameters CreateTimerParameters(EffectRecord record)
        {
            TurnTimerParameters timerParameters = base.CreateTimerParameters(record);
            timerParameters.IsForMulligans = true;
            return timerParameters;
        }
    }
}
