/*
 * Base mediator that forwards each StartUiIntroSignal dispatch to the subclass's OnEnter while the
 * mediator is registered; the listener is added in OnRegister and removed in OnRemove, so a
 * removed mediator no longer reacts.
 */
using BravoNor.Application;
using BravoNor.Utilities;
using strange.extensions.mediation.impl;

namespace BravoNor.Game
{
    public abstract class NotifyUiMediator : Mediator
    {
        [Inject]
        public StartUiIntroSignal NotificationIntroSignal { private get; set; }

        public override void OnRegister()
        {
            base.OnRegister();
            NotificationIntroSignal.AddListener(HandleSignal);
        }

        public override void OnRemove()
        {
            base.OnRemove();
            NotificationIntroSignal.RemoveListener(HandleSignal);
        }

        private void HandleSignal()
        {
            OnEnter();
        }

        /// <summary>
        /// Runs once per signal dispatch.
        /// </summary>
        protected abstract void OnEnter();
        
    }
}
