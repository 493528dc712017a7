using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Runs the challenge screen: opening it prepares a challenge, its buttons send, accept or
    /// decline, and each change of the challenge's status shows on it. Closing it leaves a challenge
    /// that was only being prepared.
    /// </summary>
    public class ChallengeMenuMediator : ScreenMediator
    {
        [Inject]
        public ChallengeMenuView View { get; set; }

        [Inject]
        public ChallengeManager ChallengeManager { get; set; }

        [Inject]
        public ChallengeInviteSignal ChallengeInviteSignal { get; set; }

        [Inject]
        public ChallengeAcceptSignal ChallengeAcceptSignal { get; set; }

        [Inject]
        public ChallengeDeclineSignal ChallengeDeclineSignal { get; set; }

        [Inject]
        public OnChallengeStatusChangedSignal ChallengeStatusChangedSignal { get; set; }

        [Inject]
        public ChallengeScreenVisibleSignal ChallengeScreenVisibleSignal { get; set; }

        public override void OnRegister()
        {
            // Listeners are added first, then the challenge is prepared, then the status after
            // preparing is shown. Only then is the screen reported as visible.
            base.OnRegister();
            View.OnSendChallengeButtonClickedSignal.AddListener(OnSendChallengeClicked);
            View.OnAcceptChallengeButtonClickedSignal.AddListener(OnAcceptClicked);
            View.OnDeclineChallengeButtonClickedSignal.AddListener(OnDeclineClicked);
            ChallengeStatusChangedSignal.AddListener(OnChallengeStatusChanged);

            ChallengeManager.OnChallengeMenuPreparing();
            ShowStatus(ChallengeManager.CurrentStatus);
            ChallengeScreenVisibleSignal.Dispatch();
        }

        public override void OnRemove()
        {
            // Listeners go before OnChallengeMenuClosed, so nothing it dispatches reaches this
            // screen while it is being removed.
            View.OnSendChallengeButtonClickedSignal.RemoveListener(OnSendChallengeClicked);
            View.OnAcceptChallengeButtonClickedSignal.RemoveListener(OnAcceptClicked);
            View.OnDeclineChallengeButtonClickedSignal.RemoveListener(OnDeclineClicked);
            ChallengeStatusChangedSignal.RemoveListener(OnChallengeStatusChanged);
            ChallengeManager.OnChallengeMenuClosed();
            base.OnRemove();
        }

        private void OnSendChallengeClicked()
        {
            // Before SetOpponent runs, Opponent is the empty record set in Awake, so the invite
            // carries an empty persona id.
            ChallengeInviteSignal.Dispatch(View.Opponent.PersonaId, OnCommandDone);
        }

        private void OnAcceptClicked()
        {
            ChallengeAcceptSignal.Dispatch(OnCommandDone);
        }

        private void OnDeclineClicked()
        {
            ChallengeDeclineSignal.Dispatch(OnCommandDone);
        }

        private void OnCommandDone(Carrot.Command command)
        {
            // A failed command is only logged. The screen changes only through status signals,
            // never from this callback.
            if (!command.IsSuccess)
            {
                IxlaRiaLog.LogWarning("Challenge command ended with " + command.Status);
            }
        }

        private void OnChallengeStatusChanged(ChallengeState state)
        {
            ShowStatus(state.Status);
        }

        /// <summary>
        /// A challenge that ended closes the screen.
        /// </summary>
        private void ShowStatus(ChallengeStatus status)
        {
            // Accepted shows its state and then closes the screen. Declined or canceled closes it
            // directly. Any other status, including none yet, shows Preparing.
            switch (status)
            {
                case ChallengeStatus.ChallengeSent:
                    View.Show(ChallengeMenuView.ChallengeMenuState.InviteSent);
                    break;
                case ChallengeStatus.ChallengeReceived:
                    View.Show(ChallengeMenuView.ChallengeMenuState.InviteReceived);
                    break;
                case ChallengeStatus.ChallengeAccepted:
                    View.Show(ChallengeMenuView.ChallengeMenuState.Accepted);
                    View.Close();
                    break;
                case ChallengeStatus.ChallengeDeclined:
                case ChallengeStatus.ChallengeCanceled:
                    View.Close();
                    break;
                default:
                    View.Show(ChallengeMenuView.ChallengeMenuState.Preparing);
                    break;
            }
        }
    }
}
