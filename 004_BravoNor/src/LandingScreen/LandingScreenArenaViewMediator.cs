/*
 * Connects the arena view to landing screen signals: the locked and unlocked signals drive the
 * view's animation, and a click on the view dispatches ShowPVPSignal. LandingScreenBinder binds
 * the lock signals as singletons. Removing the listeners in OnRemove keeps those shared signals
 * from calling into a destroyed view.
 */
using BravoNor.PVP;
using strange.extensions.mediation.impl;

namespace BravoNor.LandingScreen
{
    public class LandingScreenArenaViewMediator : Mediator
    {
        [Inject]
        public LandingScreenArenaView View { private get; set; }

        [Inject]
        public ShowArenaAsLockedSignal ShowArenaAsLockedSignal { private get; set; }

        [Inject]
        public ShowArenaAsUnlockedSignal ShowArenaAsUnlockedSignal { private get; set; }

        [Inject]
        public ShowPVPSignal ShowPvpSignal { private get; set; }

        public override void OnRegister()
        {
            View.ButtonClickedSignal.AddListener(HandleButtonClicked);
            ShowArenaAsLockedSignal.AddListener(HandleShowArenaAsLocked);
            ShowArenaAsUnlockedSignal.AddListener(HandleShowArenaAsUnlocked);
        }

        public override void OnRemove()
        {
            View.ButtonClickedSignal.RemoveListener(HandleButtonClicked);
            ShowArenaAsLockedSignal.RemoveListener(HandleShowArenaAsLocked);
            ShowArenaAsUnlockedSignal.RemoveListener(HandleShowArenaAsUnlocked);
        }

        private void HandleShowArenaAsUnlocked()
        {
            View.ShowAsUnlocked();
        }

        private void HandleShowArenaAsLocked()
        {
            View.ShowAsLocked();
        }

        private void HandleButtonClicked()
        {
            ShowPvpSignal.Dispatch();
        }
    }
}
