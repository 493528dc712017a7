/*
 * An animation that, once started, dispatches the injected signal with Enabled and marks itself
 * complete at once, so the queue removes it in the same Update and never waits on it.
 */
namespace BravoNor.Game
{
    public class EnableSurprisePhaseAnimation : EffectAnimation
    {
        public bool Enabled;

        private bool IsComplete;

        [Inject]
        public EnableSurprisePhaseSignal EnableSurprisePhaseSignal { private get; set; }

        public override bool IsCompleted()
        {
            return IsComplete;
        }

        public override bool CanYield()
        {
            return IsComplete;
        }

        protected override void OnStarted()
        {
            EnableSurprisePhaseSignal.Dispatch(Enabled);
            IsComplete = true;
        }
    }
}
