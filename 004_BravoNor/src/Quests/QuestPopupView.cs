/*
 * Drives one popup's Animator and turns its state changes into signals. Awake hooks the state
 * listener so that entering a WaitForInput-tagged state fires WaitForInputSignal and entering a
 * Complete-tagged state fires CompleteSignal, then it hides the object. Play shows the object and
 * fires the play trigger; Continue fires the input trigger that moves the animator past the
 * waiting state. The mediator calls Continue in response to these signals, and the queue listens
 * to CompleteSignal to tear the view down.
 */
namespace BravoNor.Quests
{
    using BravoNor.Common;
    using BravoNor.Utilities;
    using strange.extensions.mediation.impl;
    using strange.extensions.signal.impl;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// Both components are required so that the GetComponent calls in Awake find them.
    /// </summary>
    [RequireComponent(typeof(StateMachineBehaviourListener))]
    [RequireComponent(typeof(Animator))]
    public class QuestPopupView : View
    {
        public QuestPanelView Panel;
        public Image RewardImage;
        [HideInInspector] public bool TapToContinue;
        /// <summary>
        /// These four values are filled in by the queue after instantiation, not in the inspector.
        /// </summary>
        [HideInInspector] public bool IsCompletion;
        [HideInInspector] public bool IsTimeToReward;
        [HideInInspector] public int RewardAmount;

        private Animator Animator;
        private StateMachineBehaviourListener StateChangeListener;

        private readonly AnimationParameter PlayTriggerParameter = new AnimationParameter() {Name = "Play_Trigger"};

        private readonly AnimationParameter InputTriggerParameter =
            new AnimationParameter() {Name = "Input_Trigger"};

        public Signal CompleteSignal = new Signal();
        public Signal WaitForInputSignal = new Signal();
        public Signal InputSignal = new Signal();

        protected override void Awake()
        {
            base.Awake();

            Animator = GetComponent<Animator>();
            StateChangeListener = GetComponent<StateMachineBehaviourListener>();
            StateChangeListener.SetAnimator(Animator);
            StateChangeListener.RegisterEnterAction(AnimatorTags.WaitForInput.Id, OnWaitForInput);
            StateChangeListener.RegisterEnterAction(AnimatorTags.Complete.Id, OnComplete);

            // Starting inactive keeps a freshly instantiated popup off screen while other popups
            // play; Play turns it back on.
            if (transform != null)
            {
                transform.gameObject.SetActive(false);
            }
        }

        public void Play()
        {
            if (transform != null)
            {
                transform.gameObject.SetActive(true);
            }

            Animator.SetTrigger(PlayTriggerParameter.Id);
        }

        public void Continue()
        {
            Animator.SetTrigger(InputTriggerParameter.Id);
        }

        /// <summary>
        /// Only dispatches InputSignal; the mediator answers it by calling Continue.
        /// </summary>
        public void OnInput()
        {
            InputSignal.Dispatch();
        }

        private void OnWaitForInput(object sender, StateMachineBehaviourListener.AnimatorEventArgs e)
        {
            WaitForInputSignal.Dispatch();
        }

        private void OnComplete(object sender, StateMachineBehaviourListener.AnimatorEventArgs e)
        {
            CompleteSignal.Dispatch();
        }
    }
}
