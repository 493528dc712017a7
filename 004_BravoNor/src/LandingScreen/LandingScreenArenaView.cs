/*
 * Arena entry on the landing screen. It forwards clicks as a signal, shows unlock text, and
 * switches its Animator between locked and unlocked states through triggers.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine;

namespace BravoNor.LandingScreen
{
    public class LandingScreenArenaView : View
    {
        public Signal ButtonClickedSignal = new Signal();

        public TextMeshProUGUI UnlockText;

        private Animator Animator;

        public LandingScreenArenaView()
        {
        }

        protected override void Awake()
        {
            base.Awake();
            // The Animator is taken from the same GameObject in Awake. ShowAsLocked and
            // ShowAsUnlocked therefore need Awake to have run and an Animator to be present on the
            // object.
            Animator = GetComponent<Animator>();
        }

        public void HandleButtonClicked()
        {
            ButtonClickedSignal.Dispatch();
        }

        public void UpdateUnlockText(string text)
        {
            UnlockText.text = text;
        }

        public void ShowAsUnlocked()
        {
            Animator.SetTrigger(AnimatorParameters.UnlockedTrigger.Id);
        }

        public void ShowAsLocked()
        {
            Animator.SetTrigger(AnimatorParameters.LockedTrigger.Id);
        }
    }
}
