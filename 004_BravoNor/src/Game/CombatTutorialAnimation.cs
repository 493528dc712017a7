/*
 * Runs an in-game combat tutorial that alternates tutorial steps with combat animations. On start
 * it spawns the tutorial view under the context root and listens for its signals. When the view is
 * ready for the next sequence or finishes, the oldest stored combat animation goes to the front of
 * the animation queue. When that animation ends, the view advances a step, or after the last one
 * the view is destroyed and the tutorial completes.
 */
using System.Collections.Generic;
using BravoNor.Application;
using strange.extensions.context.api;
using UnityEngine;

namespace BravoNor.Game
{
    public class CombatTutorialAnimation : EffectAnimation
    {
        private const string COMBAT_TUTORIAL_PATH = "Prefabs/FTUE/InGame/CombatTutorial";

        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject RootView { private get; set; }

        [Inject]
        public ResourceInstantiator ResourceInstantiator { private get; set; }

        [Inject]
        public InputNotifier InputNotifier { private get; set; }

        [Inject]
        public ObjectLifecycleManager DestroyerOfObjects { private get; set; }

        [Inject]
        public EffectAnimationQueue AnimationQueue { private get; set; }

        private bool IsComplete;
        private TutorialView View;
        private readonly List<EffectAnimation> CombatAnimations = new List<EffectAnimation>();

        public virtual void AddCombatAnimation(EffectAnimation animation)
        {
            CombatAnimations.Add(animation);
        }

        public override bool IsCompleted()
        {
            return IsComplete;
        }

        public override bool CanYield()
        {
            return false;
        }

        protected override void OnStarted()
        {
            View = ResourceInstantiator.InstantiatePrefab<TutorialView>(COMBAT_TUTORIAL_PATH, RootView);
            View.WaitForInputSignal.AddListener(HandleWaitForInput);
            View.ReadyForNextSequenceSignal.AddListener(HandleReadyForNextSequence);
            View.CompleteSignal.AddListener(HandleViewComplete);
        }

        /// <summary>
        /// Animations are taken first-in, first-out and pushed to the front of the queue, so each
        /// one plays ahead of anything already waiting. When none are left, this does nothing.
        /// </summary>
        private void ShowNextCombatAnimation()
        {
            if (CombatAnimations.Count > 0)
            {
                var nextCombatAnimation = CombatAnimations[0];
                CombatAnimations.RemoveAt(0);
                nextCombatAnimation.CompleteSignal.AddListener(HandleCombatAnimationComplete);
                AnimationQueue.AddAnimationToFrontOfQueue(nextCombatAnimation);
            }
        }

        private void Complete()
        {
            IsComplete = true;
            DestroyerOfObjects.Destroy(View.GetGameObject());
            CompleteSignal.Dispatch(this);
        }

        private void HandleReadyForNextSequence()
        {
            ShowNextCombatAnimation();
        }

        /// <summary>
        /// The listener is removed before deciding, which detaches this handler from the finished
        /// animation. Completion happens only here, once no stored animations remain.
        /// </summary>
        private void HandleCombatAnimationComplete(EffectAnimation animation)
        {
            animation.CompleteSignal.RemoveListener(HandleCombatAnimationComplete);
            if (CombatAnimations.Count == 0)
            {
                Complete();
            }
            else
            {
                View.ShowNextStep();
            }
        }

        private void HandleWaitForInput()
        {
            InputNotifier.AddInputStartHandler(HandleInputReceived);
        }

        /// <summary>
        /// The handler unsubscribes itself first, so only the first input after a wait advances the
        /// view.
        /// </summary>
        private void HandleInputReceived()
        {
            InputNotifier.RemoveInputStartHandler(HandleInputReceived);
            View.ShowNextStep();
        }

        private void HandleViewComplete()
        {
            ShowNextCombatAnimation();
        }
    }
}
