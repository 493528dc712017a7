/*
 * Base screen that binds its close button and plays a start animation on Awake. On Close it plays
 * an end animation, then dispatches OnViewClosedSignal and destroys itself. Update detects the end
 * of an animation by polling layer 0. When there is no Animator or no matching state, the done
 * action runs at once.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;

namespace IxlaRia
{
    public class ScreenView : View
    {
        /// <summary>
        /// Optional; ViewUtils skips binding when it is null.
        /// </summary>
        [SerializeField] public Button CloseButton = null;
        [SerializeField] public string StartAnimation = "Start";
        [SerializeField] public string EndAnimation = "End";
        
        protected Animator Animator;
        /// <summary>
        /// Playing, CurrentAnimationHash and CurrentOnDoneAction describe the single animation
        /// being awaited; each PlayAnimation call replaces them.
        /// </summary>
        private bool Playing;
        private int CurrentAnimationHash;
        private System.Action CurrentOnDoneAction;
        
        public Signal OnCloseButtonClickedSignal = new Signal();
        public Signal OnViewClosedSignal = new Signal();
        
        protected override void Awake()
        {
            // Bound before base.Awake so the click signal is wired as the view registers.
            ViewUtils.BindSignalToButton(CloseButton, OnCloseButtonClickedSignal);
            base.Awake();
            Playing = false;
            Animator = GetComponentInChildren<Animator>();
            // With no start state, OnViewReady runs synchronously inside Awake.
            PlayAnimation(StartAnimation, OnViewReady);
        }
        
        protected virtual void OnViewReady() {
            
        }

        public virtual bool CanForceClose() {
            return true;
        }

        public virtual void Close() {
            PlayAnimation(EndAnimation, OnCloseDone);
        }

        /// <summary>
        /// Skips the end animation; ScreenLoader calls this when force-closing.
        /// </summary>
        public virtual void CloseImmediately() {
            OnCloseDone();
        }

        protected virtual void OnCloseDone()
        {
            // Dispatched before destruction so listeners such as ScreenLoader can stop tracking
            // the view.
            OnViewClosedSignal.Dispatch();
            Destroy(gameObject);
        }
        
        private void PlayAnimation(string animation, System.Action OnDone)
        {
            // The state must exist on layer 0, the same layer Update polls.
            if (Animator != null && Animator.HasState(0, Animator.StringToHash(animation))) {
                Playing = true;
                CurrentOnDoneAction = OnDone;
                CurrentAnimationHash = Animator.StringToHash(animation);
                Animator.Play(animation);
            }
            else
            {
                OnDone();  
            }
        }
        
        public void Update()
        {
            if (Playing && Animator != null)
            {
                AnimatorStateInfo state = Animator.GetCurrentAnimatorStateInfo(0);
                // The hash check keeps a previous state still playing from counting as finished.
                if (state.shortNameHash == CurrentAnimationHash)
                {
                    // normalizedTime reaches 1 at the end of the first playthrough.
                    if (state.normalizedTime >= 1)
                    {
                        // Cleared before the callback so the callback can start another animation.
                        Playing = false;
                        CurrentOnDoneAction();
                    }
                }
            }
        }
    }
}
