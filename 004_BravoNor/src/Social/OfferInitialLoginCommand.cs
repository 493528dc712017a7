/*
 * Startup command that decides whether to offer social login. It always enables the identity
 * reconciliation screen, then ends at once if social is kill-switched or the local player is not
 * age compliant. Otherwise it retains itself and, when there are no conflicting ids, releases
 * right away if the prompt was already seen or shows the login prompt with its release handler as
 * the callback. With conflicting ids, it opens the reconciliation screen and waits for a
 * resolution status. A resolution that needs a restart fails the command instead of releasing it.
 */
using BravoNor.Game;
using BravoNor.LocalDataStore;
using BravoNor.Utilities;
using strange.extensions.command.impl;

namespace BravoNor.Social
{
    public class OfferInitialLoginCommand : Command
    {
        [Inject]
        public LocalDataProvider LocalDataProvider { private get; set; }

        [Inject]
        public SocialService SocialService { private get; set; }
        
        [Inject]
        public PlayerPrefsProvider PlayerPrefsProvider { private get; set; }

        [Inject]
        public ShowInitialLoginPromptSignal ShowInitialLoginPromptSignal { private get; set; }

        [Inject]
        public SocialIdentityReconciliationSignal SocialIdentityReconciliationSignal { private get; set; }

        public override void Execute()
        {
            // Set before the early returns, so it holds even when no prompt is shown.
            SocialService.SetAllowIdentityReconciliationScreen(true);

            if (SocialService.IsKillSwitched())
            {
                return;
            }

            if (!LocalDataProvider.GetLocalData().IsAgeCompliant)
            {
                return;
            }

            // Retain keeps the command running until Release or Fail. In the reconciliation
            // branch, statuses other than the two handled ones leave it retained.
            Retain();

            if (SocialService.HasConflictedIds() == false)
            {
                //No conflicts, show prompt as normal
                if (PlayerPrefsProvider.GetBool("SeenLoginPrompt", false))
                {
                    //We've already seen the prompt, no need to show again
                    HandleInitialLoginHandled();
                }
                else
                {   
                    // HandleInitialLoginHandled becomes the prompt's Action, which the prompt
                    // invokes when it closes.
                    ShowInitialLoginPromptSignal.Dispatch(HandleInitialLoginHandled);
                }
            }
            else
            {
                // The listener is added before the screen is shown, and it removes itself on
                // either resolved status.
                SocialIdentityReconciliationSignal.AddListener(HandleSocialIdentityReconciliation);
                SocialService.ShowIdentityReconciliationScreen();
            }
        }

        private void HandleInitialLoginHandled()
        {
            Release();
        }

        private void HandleSocialIdentityReconciliation(SocialIdentityReconciliationStatus newStatus)
        {
            switch (newStatus)
            {
                case SocialIdentityReconciliationStatus.ConflictResolvedNoRestartNeeded:
                    SocialIdentityReconciliationSignal.RemoveListener(HandleSocialIdentityReconciliation);
                    Release();
                    break;

                case SocialIdentityReconciliationStatus.ConflictResolvedRestartNeeded:
                    SocialIdentityReconciliationSignal.RemoveListener(HandleSocialIdentityReconciliation);
                    // The restart path ends the command as failed rather than completed.
                    Fail();
                    break;
            }
        }
    }

    public class SocialIdentityReconciliationSignal : strange.extensions.signal.impl.Signal<SocialIdentityReconciliationStatus>
    {
    }
}
