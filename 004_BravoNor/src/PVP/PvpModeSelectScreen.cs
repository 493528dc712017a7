/*
 * Builds the PvP mode-select screen once its prefab is instantiated, and re-checks the deck
 * selection each time the screen becomes interactive. Prefab setup only acts when the instantiated
 * object carries a PvpModeSelectView. It first makes sure a deck is selected, then fills the view
 * with deck widgets, rank data, the stored mode and faction, both decks and the play-button state,
 * and shows the view's default state. OnScreenInteractive repeats the deck check and then
 * dispatches the refresh signal.
 */
using BravoNor.Common;
using BravoNor.DeckEditor.Selector;
using BravoNor.UI;
using UnityEngine;
using BravoNor.Multiplayer.Networking;
using BravoNor.Decks;

namespace BravoNor.PVP {
    public class PvpModeSelectScreen : PrefabListLoadableScreen
    {
        [Inject]
        public PvpSelectionPersister SelectionPersister { private get; set; }

        [Inject]
        public PvpRankViewDataProvider RankDataProvider { private get; set; }

        [Inject]
        public DeckWidgetFactory DeckWidgetFactory { private get; set; }

        [Inject]
        public DeckWidgetConfigurator DeckWidgetConfigurator { private get; set; }

        [Inject]
        public PvpModePlayButtonStateProvider PlayButtonStateProvider { private get; set; }

        [Inject]
        public RefreshDeckSelectionSignal RefreshDeckSelectionSignal { private get; set; }

		[Inject]
		public SelectedDeckPersister SelectedDeckPersister { private get; set; }

        protected override void PrefabInstantiated(string prefabPath, GameObject instantiatedObject)
        {
            var modeSelectView = instantiatedObject.GetComponent<PvpModeSelectView>();
            // Instantiated prefabs without a PvpModeSelectView are ignored, so only the
            // mode-select prefab triggers the setup.
            if (null != modeSelectView)
            {
				// This runs before SetupScreenView, so a deck is already selected when the plant
				// and zombie decks are set on the view.
				SelectedDeckPersister.EnsureDeckIsSelected();
				SetupScreenView(modeSelectView);
            }
        }

        void SetupScreenView(PvpModeSelectView modeSelectView)
        {
            modeSelectView.CreateDeckWidgets(DeckWidgetFactory);
            modeSelectView.SetRankData(RankDataProvider);
            modeSelectView.SetMode(SelectionPersister.GetMode());
            modeSelectView.SetFaction(SelectionPersister.GetFaction());

            modeSelectView.SetPlantDeck(DeckWidgetConfigurator);
            modeSelectView.SetZombieDeck(DeckWidgetConfigurator);
            // The play-button state is read once, here at setup, and is not recomputed in
            // OnScreenInteractive.
            modeSelectView.SetIsPlayEnabled(PlayButtonStateProvider.IsPlayButtonEnabled());
            modeSelectView.ShowDefaultState();
        }

        public override void OnScreenInteractive()
        {
            base.OnScreenInteractive();

			// The check comes before the dispatch, so any handler of the refresh signal runs with
			// a deck already selected.
			SelectedDeckPersister.EnsureDeckIsSelected();
            RefreshDeckSelectionSignal.Dispatch();
        }
    }
}
