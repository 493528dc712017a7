/*
 * Holds the matchmaking screen's background and three dialogs, and tracks which dialog is current
 * so only one is shown at a time. Start shows the searching dialog and then raises ReadySignal.
 * Close clicks are re-raised as view signals. Hide waits for the current dialog's outro before
 * raising OutroCompleteSignal.
 */
using BravoNor.Common;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace BravoNor.Matchmaking
{
    public class MatchmakingView : View
    {
        public MatchmakingBackground Background;
        public GameDialogView SearchingDialog;
        public GameDialogView ErrorDialog;
        public GameDialogView JoinMatchDialog;
        
        public readonly Signal ReadySignal = new Signal();
        public readonly Signal OutroCompleteSignal = new Signal();
        public readonly Signal OnSearchDialogCloseClicked = new Signal();
        public readonly Signal OnErrorDialogCloseClicked = new Signal();
        
        private GameDialogView CurrentDialog;

        protected override void Start()
        {
            base.Start();
            AddDialogListeners();
            Background.Show();
            CurrentDialog = SearchingDialog;
            CurrentDialog.Show();
            ReadySignal.Dispatch();
        }

        private void AddDialogListeners()
        {
            SearchingDialog.OnCloseClicked.AddListener(OnSearchDialogCloseClicked.Dispatch);
            ErrorDialog.OnCloseClicked.AddListener(OnErrorDialogCloseClicked.Dispatch);
        }

        public void ShowError(string message)
        {
            ErrorDialog.SetText(message);
            // The error dialog appears after its TransitionDelay, 0.3 seconds by default, so the
            // outgoing dialog can begin hiding first.
            CurrentDialog.Hide();
            CurrentDialog = ErrorDialog;
            CurrentDialog.Show(ErrorDialog.TransitionDelay);
        }
        
        public void Hide()
        {
            // The listener goes on whichever dialog is current at this moment, so that dialog's
            // OnComplete alone decides when OutroCompleteSignal fires.
            CurrentDialog.OnComplete.AddListener(HandleDialogDismissed);
            CurrentDialog.Hide();
            Background.Hide();
        }

        private void HandleDialogDismissed()
        {
            OutroCompleteSignal.Dispatch();
        }

        public void ShowMarigold()
        {
            ShowDialog(JoinMatchDialog);
        }

        public void HideMarigold()
        {
            ShowDialog(SearchingDialog);
        }

        private void ShowDialog(GameDialogView dialog)
        {
            // Switching to the dialog already shown does nothing, so repeated ShowMarigold or
            // HideMarigold calls replay no animation or sound.
            if (dialog != CurrentDialog)
            {
                CurrentDialog.Hide();
                CurrentDialog = dialog;
                CurrentDialog.Show();
            }
        }
    }
}
