/*
 * Runs the friend-challenge menu. It picks the player's faction, chooses and checks a deck for
 * that faction, and stores the faction as the player's challenge metadata. The accept and send
 * buttons are enabled only when a valid deck exists. OnRegister takes a snapshot of the global
 * player selection before anything here changes it, then sets up the menu from the current
 * challenge status. OnRemove puts that snapshot back unless a challenge game is about to start.
 * Faction changes go through HandleFactionSelected into HandleDeckSelectionChanged and
 * UpdateDeckWidget, and two lock flags control both faction changes and opening the deck selector.
 */
using System.Collections;
using IxlaRia;
using BravoNor.Core.DeckEditor;
using BravoNor.DeckEditor.Selector;
using BravoNor.Decks;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Engine.Utilities;
using BravoNor.Inventory;
using BravoNor.LocalDataStore;
using BravoNor.PVP;
using BravoNor.UI;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.Social
{
	public class HeroesChallengeMenuMediator : Mediator
	{
		#region injections

		[Inject]
		public HeroesChallengeMenuView View { private get; set; }

		[Inject]
		public PvpSelectionPersister SelectionPersister { private get; set; }

		[Inject]
		public SelectedDeckPersister DeckPersister { private get; set; }

		[Inject]
		public SelectedDeckProvider SelectedDeckProvider { private get; set; }

		[Inject]
		public DeckWidgetConfigurator DeckWidgetConfigurator { private get; set;}

		[Inject]
		public HeroesIxlaRiaDeckWidgetFactory HeroesIxlaRiaDeckWidgetFactory { get; set; }

		[Inject]
		public HeroesIxlaRiaDeckSelectedSignal HeroesIxlaRiaDeckSelectedSignal { get; set; }

		[Inject]
		public IScreenLoader IScreenLoader { private get; set; }

		[Inject]
		public ChallengeManager ChallengeManager { get; set; }

		[Inject]
	    public LocalDataProvider LocalDataProvider { private get; set; }

	    [Inject]
        public HeroesChallengeMetadataParser HeroesChallengeMetadataParser { private get; set; }

	    [Inject]
        public DeckEditorDeckValidator DeckEditorDeckValidator { private get; set; }

	    [Inject]
        public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }

	    [Inject]
        public DeckListConverter DeckListConverter { private get; set; }

	    [Inject]
	    public IFriendsRankService FriendsRankService { private get; set; }

	    [Inject]
        public OnUpdateFriendsRankListCompleteSignal UpdateRankSignal { private get; set; }

	    [Inject]
	    public ChannelLogger ChannelLogger { private get; set; }

	    [Inject]
	    public IRoutineRunner IRoutineRunner { private get; set; }

        [Inject]
        public Game.GameConfig Config { private get; set; }

        [Inject]
        public ChallengeGetReadyForPlaySignal ChallengeGetReadyForPlaySignal { private get; set; }

	    [Inject]
        public OnChallengeStatusChangedSignal OnChallengeStatusChangedSignal { get; set; }
		#endregion

		/// <summary>
		/// One deck widget per faction, created in OnRegister and hidden at creation; taps on
		/// either go to HandleDeckWidgetTapped.
		/// </summary>
		private DeckWidgetView PlantDeckWidgetView;
		private DeckWidgetView ZombieDeckWidgetView;
        /// <summary>
        /// The deck selector screen loaded by HandleDeckWidgetTapped;
        /// HandleDeckSelectedFromSelector destroys its game object once a deck is picked.
        /// </summary>
        private DeckSelectorContentView DeckSelectorContentView;

		/// <summary>
		/// Set by DisableFactionSelection and never cleared in this class; while true, faction
		/// changes are ignored and the deck selector cannot be opened.
		/// </summary>
		private bool FactionSelectionDisabled = false;
		/// <summary>
		/// True when the current faction has no valid deck; recomputed on every
		/// HandleDeckSelectionChanged and blocks opening the deck selector.
		/// </summary>
		private bool DeckSelectionDisabled = false;

        /// <summary>
        /// Snapshot of Config.PlayerSelectionData taken in OnRegister and written back by OnRemove,
        /// so faction and deck changes made here are undone when the menu closes.
        /// </summary>
        private FactionType PreviousFaction;
	    private string PreviousDeckId;
	    private string PreviousHeroId;

	    /// <summary>
	    /// Set when ChallengeGetReadyForPlaySignal fires; it tells OnRemove to keep the faction and
	    /// deck chosen for the challenge instead of restoring the snapshot.
	    /// </summary>
	    private bool GoingToChallenge = false;

		public override void OnRegister ()
        {
			View.FactionSelectedSignal.AddListener (HandleFactionSelected);
            UpdateRankSignal.AddListener(UpdateOpponentRank);
		    ChallengeGetReadyForPlaySignal.AddListener(HandleChallengeGetReadyForPlay);
		    View.ChallengeMenuView.OnChallengeMenuStateShownSignal.AddListener(HandleChallengeStatusChangedSignal);

			View.FactionSelectView.SetMode (PvpMode.Challenge);

			HeroesIxlaRiaDeckSelectedSignal.AddListener (HandleDeckSelectedFromSelector);

			PlantDeckWidgetView = HeroesIxlaRiaDeckWidgetFactory.CreateDeckWidget (FactionType.Plants, View.FactionSelectView.PlantWidget.WidgetAttachPoint);
			PlantDeckWidgetView.SetVisible (false);
			View.FactionSelectView.PlantWidget.SetDeckWidget (PlantDeckWidgetView);
			PlantDeckWidgetView.SelectedDeckButton.TapSignal.AddListener (HandleDeckWidgetTapped);

			ZombieDeckWidgetView = HeroesIxlaRiaDeckWidgetFactory.CreateDeckWidget (FactionType.Zombies, View.FactionSelectView.ZombieWidget.WidgetAttachPoint);
			ZombieDeckWidgetView.SetVisible (false);
			View.FactionSelectView.ZombieWidget.SetDeckWidget (ZombieDeckWidgetView);
			ZombieDeckWidgetView.SelectedDeckButton.TapSignal.AddListener (HandleDeckWidgetTapped);

            // The snapshot must be taken before InitWithChallengeState, whose call to
            // HandleFactionSelected persists a new faction and deck.
            CapturePreviousDeckSelection();
            // Fills the opponent profile now; later rank-list updates repeat this through
            // UpdateRankSignal.
            UpdateOpponentRank();
            InitWithChallengeState(ChallengeManager.CurrentStatus);
		}

        public override void OnRemove () 
		{
            // When a challenge is starting, the selection made on this menu stays in place for the
            // match.
            if(!GoingToChallenge)
            {
                RestorePreviousDeckSelection();
            }
            View.FactionSelectedSignal.RemoveListener (HandleFactionSelected);
			HeroesIxlaRiaDeckSelectedSignal.RemoveListener (HandleDeckSelectedFromSelector);
            UpdateRankSignal.RemoveListener(UpdateOpponentRank);
            View.ChallengeMenuView.OnChallengeMenuStateShownSignal.RemoveListener(HandleChallengeStatusChangedSignal);
		}

	    private void CapturePreviousDeckSelection()
	    {
            PreviousHeroId = Config.PlayerSelectionData.HeroId;
            PreviousDeckId = Config.PlayerSelectionData.DeckId;
            PreviousFaction = Config.PlayerSelectionData.Faction;
	    }

	    private void HandleChallengeGetReadyForPlay(ChallengeState challengeState)
	    {
	        GoingToChallenge = true;
	    }

	    /// <summary>
	    /// Once the invite is sent, the current faction is locked, so it can no longer differ from
	    /// the faction already written to GameMetadataPlayer.
	    /// </summary>
	    private void HandleChallengeStatusChangedSignal(ChallengeMenuView.ChallengeMenuState newChallengeState)
	    {
	        if (newChallengeState == ChallengeMenuView.ChallengeMenuState.InviteSent)
	        {
	            DisableFactionSelection(Config.PlayerSelectionData.Faction);
	        }
	    }

	    private void RestorePreviousDeckSelection()
	    {
            Config.PlayerSelectionData.HeroId = PreviousHeroId;
            Config.PlayerSelectionData.DeckId = PreviousDeckId;
            Config.PlayerSelectionData.Faction = PreviousFaction;
	    }

	    /// <summary>
	    /// Does nothing while the opponent has no persona id, so the profile view keeps whatever it
	    /// already shows.
	    /// </summary>
	    private void UpdateOpponentRank()
	    {
            string personaID = View.ChallengeMenuView.Opponent.PersonaId;

            if(!string.IsNullOrEmpty(personaID))
            {
                View.OpponentProfile.SetProfileViewData(FriendsRankService.GetProfileData(personaID));
            }
	    }

        /// <summary>
        /// For None and ChallengeSent, it starts from the faction last saved in local data and
        /// falls back to Plants when that value is neither faction. For ChallengeReceived, it
        /// forces the faction opposite to the opponent's and locks it. Any other status leaves the
        /// menu unchanged.
        /// </summary>
        private void InitWithChallengeState(ChallengeStatus currentStatus)
        {
            if (currentStatus == ChallengeStatus.None || currentStatus == ChallengeStatus.ChallengeSent)
            {
                FactionType selectedFaction = LocalDataProvider.GetLocalData().PvpFaction;
                if (selectedFaction != FactionType.Plants && selectedFaction != FactionType.Zombies)
                {
                    selectedFaction = FactionType.Plants;
                }
                HandleFactionSelected(selectedFaction.ToString());
            }
            else if (currentStatus == ChallengeStatus.ChallengeReceived)
            {
                ChannelLogger.LogDebug("SOCIAL", () => "Incoming challenge received w/ string: " + ChallengeManager.GameMetadataOpponent);
                HeroesChallengeMetadata opponentMetaData = HeroesChallengeMetadataParser.ParseFromMetadataString(ChallengeManager.GameMetadataOpponent);
                // If the opponent metadata cannot be parsed, the challenge is cancelled by
                // dispatching the decline button signal instead of showing a faction.
                if (opponentMetaData == null)
                {
                    ChannelLogger.LogError("SOCIAL", () => "Failed to parse metadata from opponent!");
                    IRoutineRunner.StartCoroutine(WaitThenCancelChallenge());
                }
                else
                {
                    // Example: opponent metadata reads Plants, so the player gets Zombies;
                    // opponent Zombies gives the player Plants.
                    FactionType opponentFaction = opponentMetaData.GetFaction() == FactionType.Plants ? FactionType.Zombies : FactionType.Plants;
                    ChannelLogger.LogDebug("SOCIAL", () => "Opponent faction parsed as " + opponentMetaData.GetFaction());
                    // HandleFactionSelected must run before DisableFactionSelection, because it
                    // returns at once when the lock flag is already set.
                    HandleFactionSelected(opponentFaction.ToString());
                    DisableFactionSelection(opponentFaction);
                }
            }
        }

        /// <summary>
        /// Waits one fixed-update step, so the decline is dispatched after OnRegister has finished
        /// rather than during it.
        /// </summary>
        private IEnumerator WaitThenCancelChallenge()
        {
            yield return new WaitForFixedUpdate();
            View.ChallengeMenuView.OnDeclineChallengeButtonClickedSignal.Dispatch();
        }

	    /// <summary>
	    /// Sets the lock flag and disables the other faction's button; for example, a forced
	    /// Zombies selection disables the Plants button.
	    /// </summary>
	    private void DisableFactionSelection(FactionType forcedFactionSelection)
	    {
	        FactionSelectionDisabled = true;
	        FactionType inactiveButton = forcedFactionSelection == FactionType.Plants ? FactionType.Zombies : FactionType.Plants;
	        View.SetFactionButtonDisabled(inactiveButton);
	    }

	    /// <summary>
	    /// Closes the selector screen stored by HandleDeckWidgetTapped, then rebuilds the selection
	    /// from SelectedDeckProvider through HandleDeckSelectionChanged.
	    /// </summary>
	    private void HandleDeckSelectedFromSelector (string deckId)
	    {
			Destroy (DeckSelectorContentView.gameObject);
			HandleDeckSelectionChanged ();
		}
		/// <summary>
		/// Opens the deck selector only when the current faction has a valid deck and faction
		/// selection is not locked.
		/// </summary>
		private void HandleDeckWidgetTapped()
		{
			if (DeckSelectionDisabled || FactionSelectionDisabled) {
				return;
			}

            DeckSelectorContentView = IScreenLoader.LoadView<DeckSelectorContentView> ("Social/Prefabs/DeckSelectorScreen", null);
		}

		/// <summary>
		/// Persists the faction string and reads it back as a FactionType, so the persister's
		/// parsing decides which faction is used below. It then preselects that faction's most
		/// recent valid deck, or an empty id when there is none, writes the faction into the
		/// challenge metadata, updates the view and revalidates the deck.
		/// </summary>
		private void HandleFactionSelected (string factionString)
		{
			if (FactionSelectionDisabled) {
				return;
			}

			SelectionPersister.PersistFaction (factionString);
			FactionType currentFaction = SelectionPersister.GetFaction();

			PlayerDeck mostRecentValidDeck = SelectedDeckProvider.GetMostRecentValidDeck (currentFaction);
			DeckPersister.SelectDeck (mostRecentValidDeck == null ? string.Empty : mostRecentValidDeck.Id);

		    SetFactionInChallengeMetadata(currentFaction);

			View.SetFaction (currentFaction);
			View.FactionSelectView.Play ();

			HandleDeckSelectionChanged ();
		}

	    /// <summary>
	    /// Each call builds a fresh metadata object carrying the current version; if serialization
	    /// fails, GameMetadataPlayer receives an empty string.
	    /// </summary>
	    private void SetFactionInChallengeMetadata(FactionType faction)
	    {
	        HeroesChallengeMetadata metaData = new HeroesChallengeMetadata();
	        metaData.SetFaction(faction);
	        string metaDataString = HeroesChallengeMetadataParser.ParseToMetadataString(metaData);

            ChallengeManager.GameMetadataPlayer = metaDataString;
	    }

	    /// <summary>
	    /// A deck counts as valid only if the provider returns one and the validator reports Valid
	    /// for its hero, its converted deck list, 40 and the local inventory. That one result
	    /// controls whether the deck is selected again, whether the selector may open, and whether
	    /// the accept and send buttons can be pressed.
	    /// </summary>
	    private void HandleDeckSelectionChanged ()
		{
			FactionType currentFaction = SelectionPersister.GetFaction();
			PlayerDeck mostRecentValidDeck = SelectedDeckProvider.GetMostRecentValidDeck (currentFaction);

			bool hasAValidDeck =  mostRecentValidDeck != null && DeckEditorDeckValidator.GetValidityOfDeck (mostRecentValidDeck.HeroId, DeckListConverter.ConvertToDeckData(mostRecentValidDeck), 40, PlayerInventoryHolder.GetLocalPlayerInventory()) == DeckEditorDeckValidator.DeckValidity.Valid;
			if (hasAValidDeck) {
				DeckPersister.SelectDeck (mostRecentValidDeck.Id);
			}

			DeckSelectionDisabled = !hasAValidDeck;

			View.ChallengeMenuView.AcceptButton.interactable = hasAValidDeck;
            View.ChallengeMenuView.SendChallengeButton.interactable = hasAValidDeck;

			UpdateDeckWidget (currentFaction, hasAValidDeck);
		}

		/// <summary>
		/// Any faction other than Plants takes the Zombie branch. Without a valid deck, the widget
		/// gets the no-deck setup; in both cases the edit button is hidden on this screen.
		/// </summary>
		private void UpdateDeckWidget (FactionType faction, bool hasAValidDeck)
		{
			if (faction == FactionType.Plants) {
				if (!hasAValidDeck) {
					DeckWidgetConfigurator.ConfigureForNoDeckAvailable (View.FactionSelectView.PlantWidget.DeckWidget);
				} else {
					View.FactionSelectView.SetPlantDeck (DeckWidgetConfigurator);
				}
				
				View.FactionSelectView.PlantWidget.DeckWidget.SetEditButtonVisible (false);
			} else {
                if (!hasAValidDeck) {
                    DeckWidgetConfigurator.ConfigureForNoDeckAvailable (View.FactionSelectView.ZombieWidget.DeckWidget);
                } else {
                    View.FactionSelectView.SetZombieDeck (DeckWidgetConfigurator);
                }
				View.FactionSelectView.ZombieWidget.DeckWidget.SetEditButtonVisible (false);
			}
		}
	}
}
