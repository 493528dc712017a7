/*
 * Effect animation that sets the phase indicator view to NewPhase when started and reports
 * completion immediately; CanYield reports the public CanYieldNow field, which starts false.
 */
using BravoNor.Game;
using BravoNor.Utilities;

namespace Assets.Scripts.Game
{
    public class UpdatePhaseIndicatorEffectAnimation : EffectAnimation
    {
        public PhaseIndicatorView PhaseView;
        public Turn NewPhase;
        public float WaitAnimationTime;
        private bool TweenCompleted;

        [Inject]
        public TweenFactory TweenFactory { private get; set; }

        public override bool IsCompleted()
        {
            return TweenCompleted;
		}

        public override bool CanYield()
        {
            return CanYieldNow;
		}

		public bool CanYieldNow;

        protected override void OnStarted()
        {
            PhaseView.SetPhase(NewPhase);
            TweenCompleted = true;  // immediately complete
		}

        /// <summary>
        /// Sets CanYieldNow, then schedules TweenCompleted to become true after WaitAnimationTime
        /// seconds, adding the tween to RunningTweens.
        /// </summary>
        private void StartWaitTween()
        {
            CanYieldNow = true;
            var wait = TweenFactory.DelayedCall(WaitAnimationTime, () => { TweenCompleted = true; });
            RunningTweens.Add(wait);
        }

	}
}
