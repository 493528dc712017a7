/*
 * Shows the drag-card-to-lane tutorial prefab as an effect animation. On start it instantiates the
 * prefab under the context root and starts listening for dismissal. It then shows the view at once
 * or after Config.Delay seconds. Dismissal cancels any pending delay, destroys the view and marks
 * the animation complete. Config and Dismisser must be set before start.
 */
using BravoNor.Core.Data;
using BravoNor.Utilities;
using strange.extensions.context.api;

namespace BravoNor.Game
{
    public class DragCardToLaneTutorialAnimation : EffectAnimation
    {
        private bool IsComplete;
        public DragCardToLaneTutorialEventConfig Config;
        public GameEventDismisser Dismisser;

        private DragCardToLaneTutorialViewComponent View;
        private LTDescr DelayHandler;

        [Inject]
        public ObjectLifecycleManager ObjectLifecycleManager { private get; set; }

        [Inject]
        public ResourceInstantiator ResourceInstantiator { private get; set; }

        [Inject(ContextKeys.CONTEXT_VIEW)]
        public UnityEngine.GameObject RootView { private get; set; }

        [Inject]
        public TweenFactory TweenFactory { private get; set; }

        public override bool IsCompleted()
        {
            return IsComplete;
        }

        public override bool CanYield()
        {
            return true;
        }

        protected override void OnStarted()
        {
            // The prefab path is "Prefabs/" followed by the configured asset path.
            View = ResourceInstantiator.InstantiatePrefab<DragCardToLaneTutorialViewComponent>("Prefabs/" + Config.AssetPath, RootView);
            // Listening starts before any delay, so a dismissal during the delay cancels the
            // delayed call and the view is never shown.
            SetupInputHandler();
            StartAnimation();
        }

        private void StartAnimation()
        {
            if (HasDelay())
            {
                DelayHandler = TweenFactory.DelayedCall(Config.Delay, HandleDelayComplete);
            }
            else
            {
                ShowView();
            }
        }

        private void HandleDelayComplete()
        {
            // Cleared so a later dismissal does not try to cancel a call that has already fired.
            DelayHandler = null;
            ShowView();
        }

        private void ShowView()
        {
            View.GetGameObject().SetActive(true);
            View.SendTrigger(AnimatorParameters.EnterTrigger);
        }

        private bool HasDelay()
        {
            // Approximately treats a near-zero delay as none and shows the view at once.
            return !UnityEngine.Mathf.Approximately(Config.Delay, 0f);
        }

        private void SetupInputHandler()
        {
            Dismisser.DismissSignal.AddListener(HandleDismissal);
            Dismisser.StartWaitingForDismissal();
        }

        private void HandleDismissal()
        {
            Dismisser.DismissSignal.RemoveListener(HandleDismissal);
            Dismisser.StopWaitingForDismissal();
            CancelDelay();
            HideView();
        }

        private void HideView()
        {
            // The animation counts as finished as soon as the view is destroyed.
            IsComplete = true;
            ObjectLifecycleManager.Destroy(View.GetGameObject());
        }

        private void CancelDelay()
        {
            if (DelayHandler != null)
            {
                DelayHandler.cancel();
                DelayHandler = null;
            }
        }
    }
}
