/*
 * Mediates a sun counter view. On register it publishes the view in the non-entity view map under
 * its ViewId. Only for an active view does it also run base registration, create the sun popup
 * child and subscribe to failed card plays. isSetUp records that second step so that OnRemove
 * undoes exactly what was done. A play that fails for lack of resources makes the matching counter
 * play its could-not-afford animation.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using strange.extensions.context.api;

namespace BravoNor.Game
{
    public class SunCountViewMediator : NotifyUiMediator
    {
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public UnityEngine.GameObject RootView { private get; set; }

        [Inject]
        public SunCountViewComponent SunView { private get; set; }

        [Inject]
        public ResourceInstantiator ResourceInstantiator { private get; set; }

        [Inject]
        public ObjectLifecycleManager Murderer { private get; set; }

        [Inject]
        public NonEntityViewMapper ViewMap { private get; set; }

        [Inject]
        public GameModel GameModel { private get; set; }

        [Inject]
        public FailReasonModel FailReasonModel { private get; set; }

        [Inject]
        public FailedToPlayCardSignal FailSignal { private get; set; }

        private bool isSetUp;

        protected override void OnEnter()
        {
            SunView.DoIntro();
        }

        public override void OnRegister()
        {
            // Registration in the map happens even for an inactive view, because it comes before
            // the early return.
            ViewMap.AddViewObject(SunView.ViewId, SunView);

            if (!SunView.gameObject.gameObject.activeInHierarchy)
            {
                return;
            }

            base.OnRegister();

            SunView.CreateChildren(ResourceInstantiator, RootView);
            FailSignal.AddListener(HandleCouldNotGetYourShipOut);
            isSetUp = true;
        }

        private void HandleCouldNotGetYourShipOut(int cardId)
        {
            PoolableList<ServiceFailure> failureReasons = FailReasonModel.FailureReasons;
            if (failureReasons.Contains(ServiceFailure.NotEnoughResources))
            {
                // Exactly one counter reacts: the ally counter for the local player's card, and
                // the opponent counter for any other card.
                if ((GameModel.IsLocalPlayersCard(cardId) &&
                     SunView.ViewId == NonEntityViewId.AllySunCounter) ||
                    (!GameModel.IsLocalPlayersCard(cardId) &&
                     SunView.ViewId == NonEntityViewId.OpponentSunCounter))
                {
                    SunView.ShowCouldNotAffordToPlayCard();
                }
            }
        }

        public override void OnRemove()
        {
            // Teardown runs only when setup ran in OnRegister.
            if (!isSetUp)
            {
                return;
            }

            base.OnRemove();

            FailSignal.RemoveListener(HandleCouldNotGetYourShipOut);
            // Destroys the popup that CreateChildren made in OnRegister.
            SunView.DestroyChildren(Murderer);
            isSetUp = false;
        }
    }
}
