using BravoNor.Application;
using BravoNor.Common;

namespace BravoNor.Game
{
    /// <summary>
    /// Dismisses on the first input start that comes at least MINIMUM_TIME after waiting began.
    /// Start records the time and adds an input handler, and Stop removes that handler.
    /// </summary>
    public class TapScreenDismisser : GameEventDismisser
    {
        /// <summary>
        /// Minimum delay, measured with TimeProvider.GetUnscaledTime, before an input can dismiss.
        /// </summary>
        public const float MINIMUM_TIME = 1f;

        private float TimeStarted;

        public TapScreenDismisser() {}

        [Inject]
        public InputNotifier InputNotifier { private get; set; }
        [Inject]
        public TimeProvider TimeProvider { private get; set; }

        public override void StartWaitingForDismissal() {
            TimeStarted = TimeProvider.GetUnscaledTime();
            InputNotifier.AddInputStartHandler(HandleInputStarted);
        }

        /// <summary>
        /// Example: waiting starts at 10.0 and a tap at 10.4 gives 0.4, which is ignored; a later
        /// tap at 11.2 gives 1.2 and dispatches. Ignored taps do not remove the handler.
        /// </summary>
        private void HandleInputStarted() {
            float timePassed = TimeProvider.GetUnscaledTime() - TimeStarted;
            if (timePassed >= MINIMUM_TIME) {
                DismissSignal.Dispatch();
            }
        }

        public override void StopWaitingForDismissal() {
            InputNotifier.RemoveInputStartHandler(HandleInputStarted);
        }
    }
}
