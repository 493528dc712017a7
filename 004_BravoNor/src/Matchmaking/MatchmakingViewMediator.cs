/*
 * Connects the matchmaking view to app-wide signals. Once the view reports ready, the mediator
 * sends the matchmaking request. A three-state machine of Cancelable values decides what the
 * search dialog's close button, or any app pause change, does. Each exit path (dismiss, error or
 * match found) hides the view, waits for OutroCompleteSignal and then pops the screen; the error
 * and match paths also raise a follow-up signal.
 */
using BravoNor.Common;
using BravoNor.Multiplayer.Networking;
using BravoNor.Application;
using BravoNor.PVP;
using strange.extensions.mediation.impl;

namespace BravoNor.Matchmaking
{
    public class MatchmakingViewMediator : Mediator
    {
        private const string NULL_START_STATE = "start";
        [Inject]
        public MatchmakingView View { private get; set; }
        [Inject]
        public MatchmakingErrorSignal ErrorSignal { private get; set; }
        [Inject]
        public MatchmakingCompleteSignal MatchmakingCompleteSignal { private get; set; }
        [Inject]
        public MatchmakingDismissedSignal MatchmakingDismissedSignal { private get; set; }

        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        [Inject]
        public ShowVersusScreenSignal ShowVersusScreenSignal { private get; set; }

        [Inject]
        public SendMatchmakingRequestSignal SendMatchmakingRequestSignal { private get; set; }

        [Inject]
        public BasicStateMachine<Cancelable> Machine { private get; set; }
        
        [Inject]
        public AppPauseStatusChangedSignal AppPauseChangedSignal { private get; set; }

        [Inject]
        public MatchmakingViewDismissedAfterErrorSignal MatchmakingViewDismissedAfterErrorSignal { private get; set; }

        public override void OnRegister()
        {
            ErrorSignal.AddListener(HandleError);
            MatchmakingCompleteSignal.AddListener(HandleMatchmakingComplete);
            View.OnSearchDialogCloseClicked.AddListener(MatchmakingSearchDialogCancelClicked);
            View.ReadySignal.AddListener(HandleViewReady);
            AppPauseChangedSignal.AddListener(AppPaused);
            BuildMatchmakingStateMachine();
        }

        /// <summary>
        /// The pause flag is ignored, so both pausing and resuming run the same cancel path as the
        /// close button.
        /// </summary>
        private void AppPaused(bool isPaused)
        {
            MatchmakingSearchDialogCancelClicked();
        }

        private void BuildMatchmakingStateMachine()
        {
            var nullCancel = new NullCancelable();
            // The start and uncancellable states share one NullCancelable, so a cancel in either
            // reaches that object rather than HandleMatchmakingDismissed. Only the cancellable
            // state routes a cancel into the dismissal. The cancellable and uncancellable states
            // are registered together with HideMarigold and ShowMarigold respectively.
            Machine.Set(NULL_START_STATE, nullCancel); 
            Machine.Set("cancellable", new ActionCancellable(HandleMatchmakingDismissed), HideMarigold);
            Machine.Set("uncancellable", nullCancel, ShowMarigold);
            Machine.TransitionTo(NULL_START_STATE);
        }

        private void ShowMarigold()
        {
            View.ShowMarigold();
        }

        private void HideMarigold()
        {
            View.HideMarigold();
        }

        private void MatchmakingSearchDialogCancelClicked()
        {
            var cancelable = Machine.GetCurrentState();
            // Whatever the current state holds receives the cancel, so the close button's effect
            // depends on the machine's state at click time.
            cancelable.Cancel();
        }

        public override void OnRemove()
        {
            View.OnSearchDialogCloseClicked.RemoveListener(MatchmakingSearchDialogCancelClicked);
            View.OutroCompleteSignal.AddListener(HandleOutroCompleteOnDismiss);
            View.ReadySignal.RemoveListener(HandleViewReady);
            ErrorSignal.RemoveListener(HandleError);
            MatchmakingCompleteSignal.RemoveListener(HandleMatchmakingComplete);
            AppPauseChangedSignal.RemoveListener(AppPaused);
            Machine.Clear();
        }

        private void HandleViewReady()
        {
            SendMatchmakingRequestSignal.Dispatch();
        }

        private void HandleMatchmakingDismissed()
        {
            MatchmakingDismissedSignal.Dispatch();
            // The close listener is removed here, so further close clicks during the outro cannot
            // start a second dismissal.
            View.OnSearchDialogCloseClicked.RemoveListener(MatchmakingSearchDialogCancelClicked);
            View.OutroCompleteSignal.AddListener(HandleOutroCompleteOnDismiss);
            View.Hide();
        }

        private void HandleOutroCompleteOnDismiss()
        {
            // Each outro handler removes itself before acting, so a later OutroCompleteSignal does
            // not run the same exit a second time.
            View.OutroCompleteSignal.RemoveListener(HandleOutroCompleteOnDismiss);
            PopScreen();
        }
        
        private void PopScreen()
        {
            ScreenLoader.PopScreen();
        }
        
        private void HandleMatchmakingComplete()
        {
            View.OutroCompleteSignal.AddListener(HandleOutroCompleteOnMatchMade);
            View.Hide();
        }
        
        private void HandleError(string message)
        {
            // The error dialog's close listener is attached once per error and removed again in
            // HandleErrorDialogDismissed.
            View.OnErrorDialogCloseClicked.AddListener(HandleErrorDialogDismissed);
            View.ShowError(message);
        }

        private void HandleErrorDialogDismissed()
        {
            View.OnErrorDialogCloseClicked.RemoveListener(HandleErrorDialogDismissed);
            View.OutroCompleteSignal.AddListener(HandleOutroCompleteOnError);
            View.Hide();
        }
        
        private void HandleOutroCompleteOnError()
        {
            View.OutroCompleteSignal.RemoveListener(HandleOutroCompleteOnError);
            PopScreen();
            // The screen is popped before this signal is raised; HandleOutroCompleteOnMatchMade
            // keeps the same order before requesting the versus screen.
            MatchmakingViewDismissedAfterErrorSignal.Dispatch();
        }

        private void HandleOutroCompleteOnMatchMade()
        {
            View.OutroCompleteSignal.RemoveListener(HandleOutroCompleteOnMatchMade);
            PopScreen();
            ShowVersusScreenSignal.Dispatch();
        }
    }
}
