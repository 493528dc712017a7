/*
 * Drives a pack's open animation and reports its milestones as signals. Awake caches the Animator
 * and the StateMachineBehaviourListener, and Start registers a handler for leaving the state
 * tagged Complete. PlayOpen fires the Open trigger, and leaving the Complete state dispatches
 * AnimFinishedSignal. TriggerBreakApart only dispatches BreakApartSignal, leaving the visual
 * response to its listeners.
 */
using BravoNor.Common;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.PackOpening
{
    /// <summary>
    /// These attributes make Unity add both components, so the GetComponent calls in Awake find
    /// them.
    /// </summary>
    [RequireComponent(typeof(Animator))]
    [RequireComponent(typeof(StateMachineBehaviourListener))]
	public class PackView : View
	{
        public SpriteRenderer PackSprite;
        public Signal BreakApartSignal = new Signal();
        public Signal AnimFinishedSignal = new Signal();

		private StateMachineBehaviourListener AnimationListener;
        private Animator Animator;

		protected override void Awake()
		{
            base.Awake();

            Animator = GetComponent<Animator>();
            AnimationListener = GetComponent<StateMachineBehaviourListener>();
		}

        protected override void Start()
        {
            base.Start();

            // The handler is matched by the Complete tag id, so the animator's final state must
            // carry that tag or AnimFinishedSignal never fires.
            AnimationListener.RegisterExitAction(AnimatorTags.Complete.Id, HandleAnimationFinished);
        }

        public void SetPackSprite(Sprite sprite)
        {
			PackSprite.sprite = sprite;
        }

        public void PlayOpen()
        {
            Animator.SetTrigger(AnimatorParameters.OpenTrigger.Id);
        }

        public void TriggerBreakApart()
        {
            BreakApartSignal.Dispatch();
        }

        private void HandleAnimationFinished(object sender, StateMachineBehaviourListener.AnimatorEventArgs args)
        {
            AnimFinishedSignal.Dispatch();
        }
    }
}
