/*
 * An effect animation that finishes the moment it starts: it dispatches StartUiIntroSignal, which
 * NotifyUiMediator subclasses answer by calling OnEnter, and then reports completion.
 */
using BravoNor.Application;
using BravoNor.Utilities;

namespace BravoNor.Game
{
    public class NotifyUiEnterEffectAnimation : EffectAnimation
    {
        private bool Complete;

        [Inject]
        public StartUiIntroSignal NotificationIntroSignal { private get; set; }

        public override bool IsCompleted()
        {
            return Complete;
        }

        public override bool CanYield()
        {
            return Complete;
        }

        protected override void OnStarted()
        {
            NotificationIntroSignal.Dispatch();
            // Set before CompleteSignal so that listeners querying IsCompleted or CanYield already
            // see true.
            Complete = true;
            CompleteSignal.Dispatch(this);
        }
    }
}
