/*
 * Dismisses after a delay by scheduling DismissSignal.Dispatch through the injected TweenFactory
 * when waiting starts. Stop performs no action.
 */
using BravoNor.Utilities;

namespace BravoNor.Game
{
    public class WaitForSecondsDismisser : GameEventDismisser
    {
        /// <summary>
        /// Set by the factory from the config before StartWaitingForDismissal reads it; it stays 0
        /// if never set.
        /// </summary>
        public float TimeToWait;

        public WaitForSecondsDismisser() {}

        [Inject]
        public TweenFactory TweenFactory { private get; set; }

        public override void StartWaitingForDismissal() {
            TweenFactory.DelayedCall(TimeToWait, DismissSignal.Dispatch);
        }

        public override void StopWaitingForDismissal() {}
    }
}
