using BravoNor.DeckEditor.Selector;
using BravoNor.Decks;
using BravoNor.Engine;
using BravoNor.UI;
using BravoNor.Utilities;
using strange.extensions.mediation.impl;

namespace BravoNor.PVP
{
    /// <summary>
    /// Links the mode-select view to persistence and matchmaking. Choosing a mode persists it,
    /// re-reads the stored mode for the view, and advances the view. Choosing a faction persists
    /// it, selects that faction's default deck, recomputes the Play state, marks the faction, and
    /// advances the view. A deck-selection refresh rebuilds the current faction's deck widget and
    /// recomputes Play. Pressing Play saves the selections before matchmaking is signalled.
    /// </summary>
    public class PvpModeSelectViewMediator : Mediator
    {
        [Inject]
        public PvpModeSelectView View { private get; set; }

        [Inject]
        public PvpSelectionPersister SelectionPersister { private get; set; }

        [Inject]
        public ShowMatchMakingSignal PlaySignal { private get; set; }
        
        [Inject]
        public SelectedDeckPersister DeckPersister { private get; set; }
        
        [Inject]
        public PvpModePlayButtonStateProvider PlayButtonStateProvider { private get; set; }

        [Inject]
        public RefreshDeckSelectionSignal RefreshDeckSelectionSignal { private get; set; }

        [Inject]
        public DeckWidgetConfigurator DeckWidgetConfigurator { private get; set; }

        /// <summary>
        /// Every listener added here is removed in OnRemove, so a removed view stops driving
        /// persistence.
        /// </summary>
        public override void OnRegister()
        {
            View.ModeSelectedSignal.AddListener(HandleModeSelected);
            View.FactionSelectedSignal.AddListener(HandleFactionSelected);
            View.PlayPressedSignal.AddListener(HandlePlayPressed);
            RefreshDeckSelectionSignal.AddListener(HandleDeckSelectionChanged);
        }

        public override void OnRemove()
        {
            View.ModeSelectedSignal.RemoveListener(HandleModeSelected);
            View.FactionSelectedSignal.RemoveListener(HandleFactionSelected);
            View.PlayPressedSignal.RemoveListener(HandlePlayPressed);
            RefreshDeckSelectionSignal.RemoveListener(HandleDeckSelectionChanged);
        }

        private void HandleModeSelected(string modeString)
        {
            // The view is set from the persister's stored mode rather than the raw string, so it
            // shows what was actually persisted.
            SelectionPersister.PersistMode(modeString);
            View.SetMode(SelectionPersister.GetMode());
            View.TransitionToNextState();
        }

        private void HandleFactionSelected(string factionString)
        {
            SelectionPersister.PersistFaction(factionString);
            // The Play check validates the selected deck, so it runs after the default deck for
            // the newly chosen faction has been selected.
            DeckPersister.SelectDefaultDeck(SelectionPersister.GetFaction());

            View.SetIsPlayEnabled(PlayButtonStateProvider.IsPlayButtonEnabled());
            
            View.SetFaction(SelectionPersister.GetFaction());
            
            View.TransitionToNextState();
        }

        private void HandlePlayPressed()
        {
            // Selections are saved before matchmaking is shown, so the saved mode and faction
            // match the match being requested.
            SelectionPersister.SaveSelections();
            PlaySignal.Dispatch();
        }

        /// <summary>
        /// Runs on RefreshDeckSelectionSignal from outside this view, for example after a deck
        /// change, and keeps the widget and the Play state in step.
        /// </summary>
        private void HandleDeckSelectionChanged()
        {
            UpdateDeckWidget();
            View.SetIsPlayEnabled(PlayButtonStateProvider.IsPlayButtonEnabled());
        }

        private void UpdateDeckWidget()
        {
            FactionType currentlySelectedFaction = SelectionPersister.GetFaction();
            // Any faction other than Plants, including an unset one, updates the zombie deck
            // widget.
            if (currentlySelectedFaction == FactionType.Plants)
            {
                View.SetPlantDeck(DeckWidgetConfigurator);
            }
            else
            {
                View.SetZombieDeck(DeckWidgetConfigurator);
            }
        }
    }
}
