/*
 * Drives the first-launch login prompt. Login opens the identity settings screen, Play closes the
 * prompt, and each SocialLoginStatusChangedSignal value sets button visibility, the network
 * spinner and funnel events. Closing pops the screen, stores SeenLoginPrompt in player prefs, and
 * invokes the Action the view was opened with, so the waiting caller can continue. After a login
 * that may have conflicts, a stopwatch snapshot is taken. If the view's timeout then passes with
 * no conflict screen shown, Update closes the prompt as if Play were tapped. The signal types and
 * funnel subtype enums used by these events are declared alongside.
 */
using System;
using BravoNor.Common;
using BravoNor.CopernicusEvents;
using BravoNor.NetworkRequest;
using BravoNor.Progression;
using BravoNor.Utilities;
using strange.extensions.mediation.impl;

namespace BravoNor.Social
{
    public class InitialLoginPromptMediator : Mediator
    {
        /// <summary>
        /// These strings are compared in HandleSocialAccountsSelection; any other authenticator
        /// type records no event.
        /// </summary>
        public const string LOGIN_FACEBOOK = "FACEBOOK";
        public const string LOGIN_GOOGLE_PLAY = "GOOGLE";

        /// <summary>
        /// Set when a login may have conflicts. It is cleared either when the conflict screen
        /// appears or by Update's timeout, whichever comes first.
        /// </summary>
        bool WaitingForConflictDetection;

        [Inject]
        public InitialLoginPromptView View { private get; set; }
        
        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }
        
        [Inject]
        public SocialService SocialService { private get; set; }
        
        [Inject]
        public ShowNetworkRequestSpinnerSignal ShowNetworkRequestSpinnerSignal { private get; set; }
        
        [Inject]
        public HideNetworkRequestSpinnerSignal HideNetworkRequestSpinnerSignal { private get; set; }
        
        [Inject]
        public SocialLoginStatusChangedSignal SocialLoginStatusChangedSignal { private get; set; }
        
        [Inject]
        public SocialAccountSelectionSignal SocialAccountSelectionSignal { private get; set; }
        
        [Inject]
        public Stopwatch Stopwatch { private get; set; }

        [Inject]
        public FunnelProgressTracker FunnelProgressTracker { private get; set; }
        
        [Inject]
        public PlayerPrefsProvider PlayerPrefsProvider { private get; set; }

        public override void OnRegister()
        {
            View.OnLoginTappedSignal.AddListener(HandleLoginTapped);
            View.OnPlayTappedSignal.AddListener(HandlePlayTapped);
            SocialLoginStatusChangedSignal.AddListener(HandleSocialLoginStatusChanged);
            SocialAccountSelectionSignal.AddListener(HandleSocialAccountsSelection);
        }

        public override void OnRemove()
        {
            View.OnLoginTappedSignal.RemoveListener(HandleLoginTapped);
            View.OnPlayTappedSignal.RemoveListener(HandlePlayTapped);
            SocialLoginStatusChangedSignal.RemoveListener(HandleSocialLoginStatusChanged);
            SocialAccountSelectionSignal.RemoveListener(HandleSocialAccountsSelection);
        }

        private void HandleLoginTapped()
        {
            SocialService.ShowIdentitySettingsScreen(true);

            // ReturningPlayer is recorded on the tap itself, whether or not a login later
            // succeeds.
            FunnelProgressTracker.CompleteEvent(CopernicusFunnelEventsVersionThree.ReturningPlayer);

        }

        private void HandleSocialAccountsSelection(string authenticatorType)
        {
            switch (authenticatorType)
            {
                case LOGIN_FACEBOOK:
                    // The cast enum value goes out as the event subtype; for example, GooglePlay
                    // sends 2.
                    FunnelProgressTracker.CompleteEvent(CopernicusFunnelEventsVersionThree.LoadProgress, (int) ReturningPlayerEventSubTypes.ProgressLoaded.Fb);
                    break;
                case LOGIN_GOOGLE_PLAY:
                    FunnelProgressTracker.CompleteEvent(CopernicusFunnelEventsVersionThree.LoadProgress, (int) ReturningPlayerEventSubTypes.ProgressLoaded.GooglePlay);
                    break;
            }
        }

        private void HandleSocialLoginStatusChanged(SocialLoginStatus newStatus)
        {
            // An unknown status throws ArgumentOutOfRangeException, so each new SocialLoginStatus
            // member needs a case here.
            switch (newStatus)
            {
                case SocialLoginStatus.None:
                    break;

                case SocialLoginStatus.LaunchedExternalAuthenticator:
                    // The buttons are hidden and the spinner is shown while the external
                    // authenticator is open. The failure case below reverses both.
                    View.SetButtonVisibility(false);
                    ShowNetworkRequestSpinnerSignal.Dispatch();
                    break;

                case SocialLoginStatus.ExternalAuthenticatorFailedOrClosed:
                    View.SetButtonVisibility(true);
                    HideNetworkRequestSpinnerSignal.Dispatch();
                    
                    FunnelProgressTracker.CompleteEvent(CopernicusFunnelEventsVersionThree.LoginSuccess, (int)ReturningPlayerEventSubTypes.LoginState.Fail);

                    break;

                case SocialLoginStatus.UserLoggedInPotentialConflicts:
                    // The spinner stays up, and this snapshot starts the timeout that Update
                    // checks.
                    Stopwatch.SnapshotTime();
                    WaitingForConflictDetection = true;
                    break;

                case SocialLoginStatus.UserLoggedInNoConflictsFound:
                    HideNetworkRequestSpinnerSignal.Dispatch();
                    FunnelProgressTracker.CompleteEvent(CopernicusFunnelEventsVersionThree.LoginSuccess, (int)ReturningPlayerEventSubTypes.LoginState.NoMatch);
                    // With no conflicts the prompt closes as if Play were tapped.
                    HandlePlayTapped();
                    break;

                case SocialLoginStatus.IdentityConflictResolutionScreenShown:
                    // Clearing the flag keeps Update from closing the prompt underneath the
                    // conflict screen.
                    WaitingForConflictDetection = false;
                    FunnelProgressTracker.CompleteEvent(CopernicusFunnelEventsVersionThree.LoginSuccess, (int)ReturningPlayerEventSubTypes.LoginState.Match);
                    break;

                case SocialLoginStatus.ConflictResolvedNoRestartNeeded:
                    HideNetworkRequestSpinnerSignal.Dispatch();
                    FunnelProgressTracker.CompleteEvent(CopernicusFunnelEventsVersionThree.ChooseProfile, (int)ReturningPlayerEventSubTypes.ProfileChoosen.ProfileSelected);
                    HandlePlayTapped();
                    break;

                case SocialLoginStatus.ConflictResolvedRestartNeeded:
                    //This resolution has a "Restart Required" flow that we do not want to display the login prompt for
                    MarkLoginPromptAsShown();
                    // Unlike the no-restart case, the screen is not popped, the spinner is not
                    // hidden and the view's Action is not invoked; only the prefs flag is written.
                    FunnelProgressTracker.CompleteEvent(CopernicusFunnelEventsVersionThree.ChooseProfile, (int)ReturningPlayerEventSubTypes.ProfileChoosen.ProfileSelected);
                    break;

                default:
                    throw new ArgumentOutOfRangeException("newStatus", newStatus, null);
            }
        }

        /// <summary>
        /// Unity calls this once per frame on the mediator. For example, with a timeout of 5 and an
        /// elapsed time of 6 since the snapshot, the prompt closes with a NoReconciliation event.
        /// </summary>
        public void Update()
        {
            if (WaitingForConflictDetection && Stopwatch.GetElapsedTime() > View.WaitForConflictDetectionTime)
            {
                // The flag is cleared first so this close path runs only once per snapshot.
                WaitingForConflictDetection = false;

                HideNetworkRequestSpinnerSignal.Dispatch();

                FunnelProgressTracker.CompleteEvent(CopernicusFunnelEventsVersionThree.ChooseProfile, (int)ReturningPlayerEventSubTypes.ProfileChoosen.NoReconciliation);

                HandlePlayTapped();
            }
        }

        private void HandlePlayTapped()
        {
            // The screen is popped and the seen flag saved before the Action from View.GetContext
            // is called, so the caller resumes with the prompt gone.
            ScreenLoader.PopScreen();
            MarkLoginPromptAsShown();

            var resultDelegate = View.GetContext();
            resultDelegate();
        }

        private void MarkLoginPromptAsShown()
        {
            // OfferInitialLoginCommand reads this same key to skip the prompt on later runs.
            PlayerPrefsProvider.SetBool("SeenLoginPrompt", true);
        }
    }

    public class SocialLoginStatusChangedSignal : strange.extensions.signal.impl.Signal<SocialLoginStatus>
    {    
    }

    public class SocialAccountSelectionSignal : strange.extensions.signal.impl.Signal<string>
    {
    }

    /// <summary>
    /// Subtypes are sent as ints: LoginState gives Fail -1, NoMatch 0 and Match 1, and
    /// ProfileChoosen starts at 0.
    /// </summary>
    public class ReturningPlayerEventSubTypes
    {
        public enum LoginState
        {
            Fail = -1,
            NoMatch,
            Match
        }

        public enum ProgressLoaded
        {
            Fb = 1,
            GooglePlay = 2
        }

        public enum ProfileChoosen
        {
            NoReconciliation = 0,
            ProfileSelected = 1
        }
    }
}
