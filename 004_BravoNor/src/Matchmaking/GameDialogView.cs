/*
 * Drives one animated dialog box. Show and Hide flip an IsActive flag that is mirrored into the
 * Animator's bool, and they play the open or close sound only when the state actually changes.
 * Close clicks are forwarded as OnCloseClicked only while the dialog is shown. When the animator
 * leaves its exit state, OnComplete fires one frame later, which tells callers the outro has
 * finished. Awake must run before any Show or Hide, because it fetches the Animator and the state
 * listener.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using strange.extensions.signal.impl;
using BravoNor.Common;

namespace BravoNor.Matchmaking
{
    public class GameDialogView : MonoBehaviour
    {
        public TextMeshProUGUI Label;
        public float TransitionDelay = 0.3f;
        public readonly Signal OnCloseClicked = new Signal();
        public readonly Signal OnComplete = new Signal();
        
        private Animator Animator;
        private StateMachineBehaviourListener AnimatorListener;
        private SoundManager SoundManager;

        private bool IsActive;

        public void Awake()
        {
            this.SoundManager = SoundManager.GetInstance();
            Animator = GetComponent<Animator>();
            AnimatorSyncer.SyncAnimator(Animator);
            AnimatorListener = GetComponent<StateMachineBehaviourListener>();
            AnimatorListener.RegisterExitAction(AnimatorStates.ExitState.Id, HandleOutroComplete);
        }

        public void Show()
        {
            if (!IsActive)
            {
                this.SoundManager.GenericSoundEvent("Play_UI_PVP_DialogBox_Open", gameObject);
                SetIsActive(true);
            }
        }

        public void Show(float delay)
        {
            // The delayed show runs as a coroutine, so Hide can cancel it. Show's own guard still
            // skips it if the dialog is already active when the delay ends.
            StartCoroutine(WaitAndShow(delay));
        }
        
        private IEnumerator WaitAndShow(float delay)
        { 
            yield return new WaitForSeconds(delay);
            Show();
        }
        
        public void HandleCloseClick()
        {
            if (IsActive)
            {
                OnCloseClicked.Dispatch();
            }
        }
        
        public void SetText(string text)
        {
            Label.text = text;
        }

        public void Hide()
        {
            if (IsActive)
            {
                this.SoundManager.GenericSoundEvent("Play_UI_PVP_DialogBox_Close", gameObject);
                SetIsActive(false);
            }

            // This also stops a pending delayed Show and a pending OnComplete dispatch, even when
            // the dialog was already inactive.
            StopAllCoroutines();
        }
        
        private void HandleOutroComplete(object sender, StateMachineBehaviourListener.AnimatorEventArgs animatorEventArgs)
        {
            StartCoroutine(SendCompleteNotification());
        }
        
        private IEnumerator SendCompleteNotification()
        {
            // Waits one frame, so OnComplete listeners are called from this coroutine rather than
            // from inside the animator's exit callback.
            yield return null;
            OnComplete.Dispatch();
        }

        private void SetIsActive(bool isActive)
        {
            IsActive = isActive;
            Animator.SetBool(AnimatorParameters.IsActiveBool.Id, IsActive);
        }
    }
}
