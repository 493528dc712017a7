/*
 * Loads prefabs into a screen, and for each instantiated object that has a progression screen view
 * it makes sure a deck is selected. It then gives that view a deck widget, the deck selected in
 * the game config and the play button's enabled state. When the screen becomes interactive it
 * checks the deck selection again and dispatches a refresh signal for listeners.
 */
using UnityEngine;

namespace BravoNor.HeadQuarters{
    using Common;
    using CopernicusEvents;
    using DeckEditor.Selector;
    using Game;
    using UI;
    using Decks;
    using ProgressionScreen;
    using Social;

    public class ProgressionLoadableScreen : PrefabListLoadableScreen
    {
        [Inject]
        public DeckWidgetFactory DeckWidgetFactory
        {
            private get;
            set;
        }

        [Inject]
        public GameConfig GameConfig
        {
            private get;
            set;
        }

        [Inject]
        public DeckWidgetConfigurator DeckWidgetConfigurator
        {
            private get;
            set;
        }

        [Inject]
        public RefreshDeckSelectionSignal RefreshDeckSelectionSignal
        {
            private get;
            set;
        }

        [Inject]
        public ProgressionScreenPlayButtonStateProvider PlayButtonStateProvider
        {
            private get;
            set;
        }

        [Inject]
        public SelectedDeckPersister SelectedDeckPersister
        {
            private get;
            set;
        }

        protected override void PrefabInstantiated(string prefabPath, GameObject instantiatedObject)
        {
            ProgressionScreenView view = instantiatedObject.GetComponent<ProgressionScreenView>();
            // Prefabs without a progression screen view are instantiated but left untouched.
            if (null != view)
            {
                // A deck is selected first because SetupView reads the deck id from GameConfig.
                SelectedDeckPersister.EnsureDeckIsSelected();
                
                SetupView(view);
            }
        }

        private void SetupView(ProgressionScreenView view)
        {
            view.CreateDeckWidget(DeckWidgetFactory);
            view.SetDeck(DeckWidgetConfigurator, GameConfig.PlayerSelectionData.DeckId);
            view.SetPlayButtonInteractable(PlayButtonStateProvider.IsPlayButtonEnabled());
        }

        public override void OnScreenInteractive()
        {
            base.OnScreenInteractive();
            // Checked here as well as at instantiation, before the refresh dispatch, so listeners
            // see a selected deck.
            SelectedDeckPersister.EnsureDeckIsSelected();
            RefreshDeckSelectionSignal.Dispatch();
        }
    }
}
