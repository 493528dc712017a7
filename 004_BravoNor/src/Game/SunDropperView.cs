/*
 * Shows the sun gain popup. Show writes the amount and the local flag and fires the enter trigger,
 * and Hide fires the hidden trigger. When the Animator enters its exit state, the registered
 * handler dispatches OnAnimationEnd to anyone waiting on it.
 */
using BravoNor.Common;
using UnityEngine;
using TMPro;

namespace BravoNor.Game
{
    public class SunDropperView : MonoBehaviour
    {
        public readonly strange.extensions.signal.impl.Signal OnAnimationEnd = new strange.extensions.signal.impl.Signal();
        public TextMeshPro ResourceCountTextField;

        private Animator Animator;
        private StateMachineBehaviourListener AnimatorListener;

        public void Awake()
        {
            Animator = GetComponent<Animator>();
            // Needs a StateMachineBehaviourListener on the same object; the exit-state handler is
            // registered once, here.
            AnimatorListener = GetComponent<StateMachineBehaviourListener>();
            AnimatorListener.RegisterEnterAction(AnimatorStates.ExitState.Id, HandleEndOfAnimation);
        }

        private void HandleEndOfAnimation(object sender, StateMachineBehaviourListener.AnimatorEventArgs e)
        {
            OnAnimationEnd.Dispatch();
        }

        public void Show(int amountGained, bool isLocal)
        {
            ResourceCountTextField.text = amountGained.ToString();
            // Set before the enter trigger so the animation starts with the right local or
            // opponent value.
            Animator.SetBool(AnimatorParameters.IsLocal.Id, isLocal);

            // Trigger the Sun set (gain) Animation
            Animator.SetTrigger(AnimatorParameters.EnterTrigger.Id);
        }

        public void Hide()
        {
            Animator.SetTrigger(AnimatorParameters.HiddenTrigger.Id);
        }
    }
}
