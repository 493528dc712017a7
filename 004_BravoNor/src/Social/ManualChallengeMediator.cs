/*
 * Mediator for the manual challenge screen. It shows the player's own identity, toggles between
 * the Plants and Zombies factions, and starts a PvP challenge against a typed persona id. Starting
 * a challenge sets the match type, selects the faction's default deck, and puts the PvP model into
 * Challenge mode with the opponent id. It then checks the deck and hero ids in the player
 * selection, sends a metrics event and shows matchmaking. Errors go to the view's error label,
 * including when matchmaking is dismissed after an error.
 */
using BravoNor.Decks;
using BravoNor.Engine;
using BravoNor.Multiplayer.Identity;
using BravoNor.Multiplayer.Networking;
using BravoNor.CopernicusEvents;
using BravoNor.PVP;
using BravoNor.Game;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.Social
{
    public class ManualChallengeMediator : Mediator
    {
        [Inject]
        public ManualChallengeView View { private get; set; }

        [Inject]
        public AuthedIdentityProvider AuthedIdentityProvider { private get; set; }

        [Inject]
        public PvpModel PvpModel { private get; set; }

        [Inject]
        public GameConfig Config { private get; set; }

        [Inject]
        public SelectedDeckPersister DeckPersister { private get; set; }

        [Inject]
        public ShowMatchMakingSignal ShowMatchMakingSignal { private get; set; }

        [Inject]
        public PvPMatchProgressTracker PvPMatchProgressTracker { private get; set; }

        [Inject]
        public MatchmakingViewDismissedAfterErrorSignal MatchmakingViewDismissedAfterErrorSignal { private get; set; }

        [Inject]
        public MatchType MatchType { private get; set; }

        /// <summary>
        /// Kept equal to the config faction by SetFactionType, and always Plants or Zombies.
        /// </summary>
        private FactionType SelectedFaction;

        public override void OnRegister()
        {
            View.MyPersonaIdLabel.text = AuthedIdentityProvider.GetIdentity();

            View.OnChallengeInitiatedSignal.AddListener(HandleChallengeInitiated);
            View.OnFactionToggledSignal.AddListener(HandleFactionToggled);
            MatchmakingViewDismissedAfterErrorSignal.AddListener(HandleMatchmakingViewResultedInError);

            FactionType currentFaction = Config.PlayerSelectionData.Faction;
            // A saved faction other than the two playable ones falls back to Plants.
            if (currentFaction != FactionType.Plants && currentFaction != FactionType.Zombies)
            {
                SetFactionType(FactionType.Plants);
            }
            else
            {
                SetFactionType(currentFaction);
            }
        }

        public override void OnRemove()
        {
            MatchmakingViewDismissedAfterErrorSignal.RemoveListener(HandleMatchmakingViewResultedInError);
        }

        private void HandleMatchmakingViewResultedInError()
        {
            View.ErrorLabel.text = "CreateChallenge call failed!";
        }

        private void SetFactionType(FactionType factionType)
        {
            SelectedFaction = factionType;
            View.FactionLabel.text = SelectedFaction.ToString();
            // The faction is written to the shared config right away, so toggling changes the
            // player's selection even if no challenge is started.
            Config.PlayerSelectionData.Faction = SelectedFaction;
        }

        private void HandleChallengeInitiated(string opponentId)
        {
            // Rewritten before the deck is chosen so the selection matches SelectedFaction.
            Config.PlayerSelectionData.Faction = SelectedFaction;

            MatchType.SetToPvpMatch();
            // The checks below read DeckId and HeroId from the config after this call. If either
            // is empty, the challenge stops before the metrics event and matchmaking.
            DeckPersister.SelectDefaultDeck(SelectedFaction);
            PvpModel.Mode = PvpMode.Challenge;
            PvpModel.OpponentPlayerId = opponentId;

            Debug.Log("Gonna challenge " + opponentId + " as " + SelectedFaction + " with deck " + Config.PlayerSelectionData.DeckId + " for hero " + Config.PlayerSelectionData.HeroId);

            // By the time these checks fail, the match type and PvP model have already been
            // changed; only the metrics event and the dispatch are skipped.
            if (string.IsNullOrEmpty(Config.PlayerSelectionData.DeckId))
            {
                View.ErrorLabel.text = "Couldn't find a deck for faction " + SelectedFaction + "!";
                return;
            }
            if (string.IsNullOrEmpty(Config.PlayerSelectionData.HeroId))
            {
                View.ErrorLabel.text = "Couldn't find a hero for faction " + SelectedFaction + "???!!!";
                return;
            }

            PvPMatchProgressTracker.Send(PvPMatchProgressMetricsEvent.CreateChallengeStart);


            ShowMatchMakingSignal.Dispatch();
        }

        private void HandleFactionToggled()
        {
            // Plants becomes Zombies, and anything else becomes Plants.
            FactionType newFaction = SelectedFaction == FactionType.Plants ? FactionType.Zombies : FactionType.Plants;
            SetFactionType(newFaction);
        }
    }
}
