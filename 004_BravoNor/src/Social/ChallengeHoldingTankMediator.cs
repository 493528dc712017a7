using BravoNor.Engine;
using BravoNor.LandingScreen;
using BravoNor.Multiplayer.Networking;
using BravoNor.PVP;
using IxlaRia;
using strange.extensions.mediation.impl;

namespace BravoNor.Social
{
    /// <summary>
    /// Holds the player while a friend challenge that is ready for play is matched: sets PvP up for
    /// the challenged persona and shows matchmaking with the selection made on the challenge menu.
    /// Escaping, or a matchmaking error, returns to the landing screen.
    /// </summary>
    public class ChallengeHoldingTankMediator : Mediator
    {
        [Inject]
        public ChallengeHoldingTankView View { private get; set; }

        [Inject]
        public PvpModel PvpModel { private get; set; }

        [Inject]
        public MatchType MatchType { private get; set; }

        [Inject]
        public ShowMatchMakingSignal ShowMatchMakingSignal { private get; set; }

        [Inject]
        public MatchmakingViewDismissedAfterErrorSignal MatchmakingViewDismissedAfterErrorSignal { private get; set; }

        [Inject]
        public ShowLandingScreenSignal ShowLandingScreenSignal { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        public override void OnRegister()
        {
            View.OnEscapeButtonTapped.AddListener(HandleEscape);
            MatchmakingViewDismissedAfterErrorSignal.AddListener(HandleEscape);

            ChallengeState challengeState = View.GetContext().ChallengeState;
            ChannelLogger.LogDebug("SOCIAL", () => "Challenge " + challengeState.ChallengeID + " ready against " + challengeState.PersonaID);
            View.SetInfoLabel(challengeState.PersonaID);

            MatchType.SetToPvpMatch();
            PvpModel.Mode = PvpMode.Challenge;
            PvpModel.OpponentPlayerId = challengeState.PersonaID;

            ShowMatchMakingSignal.Dispatch();
        }

        public override void OnRemove()
        {
            View.OnEscapeButtonTapped.RemoveListener(HandleEscape);
            MatchmakingViewDismissedAfterErrorSignal.RemoveListener(HandleEscape);
        }

        private void HandleEscape()
        {
            ShowLandingScreenSignal.Dispatch();
        }
    }
}
