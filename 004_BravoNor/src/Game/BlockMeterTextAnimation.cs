/*
 * Shows a charge text above a block meter and completes when it finishes. A prefab path is chosen
 * from the charged amount. The prefab is spawned under the meter and offset. Its enter trigger is
 * fired, and the text is destroyed when the animator leaves the enter state. Completion is set and
 * signalled only through HandleComplete, either right away when no prefab applies or after the
 * text is destroyed.
 */
using System;
using UnityEngine;

namespace BravoNor.Game
{
    public class BlockMeterTextAnimation : EffectAnimation
    {
        public float AmountCharged;

        public BlockMeterViewComponent BlockMeter;
        
        public BlockMeterAnimationProperties AnimProperties;

        private bool IsComplete;

        private GameObject ChargeText;

        private global::BravoNor.Common.StateMachineBehaviourListener Listener;
        
        [Inject]
        public ResourceInstantiator ResourceInstantiator { private get; set;}
        
        [Inject]
        public ObjectLifecycleManager Terminator { private get; set; }
        
        public override bool IsCompleted()
        {
            return IsComplete;
        }

        /// <summary>
        /// Always true, unlike IsCompleted, so yielding does not wait for this text to finish.
        /// </summary>
        public override bool CanYield()
        {
            return true;
        }

        protected override void OnStarted()
        {
            ShowText();
        }
        
        private void ShowText()
        {
            string attackPrefabPath = AnimProperties.GetPrefabFromChargeAmount(AmountCharged);

            // A path of only whitespace counts as empty, so no text is spawned and the animation
            // completes at once.
            if (string.IsNullOrEmpty(attackPrefabPath.Trim())){
                HandleComplete();
                return;
            }

            ChargeText = ResourceInstantiator.InstantiatePrefabWithoutContextAdd(attackPrefabPath, BlockMeter.gameObject);
            ChargeText.transform.localPosition = AnimProperties.TextLocationOffset;

            Listener = ChargeText.GetComponent<global::BravoNor.Common.StateMachineBehaviourListener>();
            // The exit handler is registered before the enter trigger is set, so the state's exit
            // cannot arrive before anything is listening.
            Listener.RegisterExitAction(AnimatorStates.EnterState.Id, DestroyText);

            Animator animator = ChargeText.GetComponent<Animator>();
            animator.SetTrigger(AnimatorParameters.EnterTrigger.Id);
        }

        private void DestroyText(object sender, global::BravoNor.Common.StateMachineBehaviourListener.AnimatorEventArgs e)
        {
            // The handler is removed first so that a later exit from the same state cannot destroy
            // the text or signal completion a second time.
            Listener.UnRegisterExitAction(AnimatorStates.EnterState.Id, DestroyText);
            
            Terminator.Destroy(ChargeText);
            
            HandleComplete();
        }

        private void HandleComplete()
        {
            IsComplete = true;
            this.CompleteSignal.Dispatch(this);
        }
    }
}
