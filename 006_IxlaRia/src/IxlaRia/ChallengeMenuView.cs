using UnityEngine;
using UnityEngine.UI;
using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// The challenge screen with one friend: send a challenge, or accept or decline theirs. Show
    /// sets the buttons for the state the challenge is in.
    /// </summary>
    public class ChallengeMenuView : ScreenView
    {
        public enum ChallengeMenuState
        {
            Preparing,
            InviteSent,
            InviteReceived,
            Accepted
        }

        [SerializeField]
        public Button SendChallengeButton;
        [SerializeField]
        public Button AcceptButton;
        [SerializeField]
        public Button DeclineButton;
        [SerializeField]
        public GameObject OpponentNameText;

        public FriendRecord Opponent { get; private set; }

        public readonly Signal OnSendChallengeButtonClickedSignal = new Signal();
        public readonly Signal OnAcceptChallengeButtonClickedSignal = new Signal();
        public readonly Signal OnDeclineChallengeButtonClickedSignal = new Signal();
        public readonly Signal<ChallengeMenuState> OnChallengeMenuStateShownSignal = new Signal<ChallengeMenuState>();

        protected override void Awake()
        {
            // Opponent starts as an empty record, so it is never null before SetOpponent.
            Opponent = new FriendRecord(string.Empty, string.Empty);
            ViewUtils.BindSignalToButton(SendChallengeButton, OnSendChallengeButtonClickedSignal);
            ViewUtils.BindSignalToButton(AcceptButton, OnAcceptChallengeButtonClickedSignal);
            ViewUtils.BindSignalToButton(DeclineButton, OnDeclineChallengeButtonClickedSignal);
            base.Awake();
        }

        public void SetOpponent(FriendRecord opponent)
        {
            // opponent must not be null; its DisplayName is read right away.
            Opponent = opponent;
            CarrotViewHandlerBase.SetTextDisplay(OpponentNameText, opponent.DisplayName);
        }

        public void Show(ChallengeMenuState state)
        {
            // Send shows only while preparing and accept only for a received invite. Decline shows
            // for both sent and received invites, so it also cancels this player's own invite.
            // Accepted hides all three.
            ViewUtils.SetActiveSafe(SendChallengeButton, state == ChallengeMenuState.Preparing);
            ViewUtils.SetActiveSafe(AcceptButton, state == ChallengeMenuState.InviteReceived);
            ViewUtils.SetActiveSafe(DeclineButton, state == ChallengeMenuState.InviteSent || state == ChallengeMenuState.InviteReceived);
            // Dispatched after the buttons are set, so listeners see the final layout.
            OnChallengeMenuStateShownSignal.Dispatch(state);
        }
    }
}
