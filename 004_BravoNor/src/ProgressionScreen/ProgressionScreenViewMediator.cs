/*
 * Mediates the progression screen by wiring the view's Next, Previous and Play signals and the
 * deck selection signal to handlers, and by driving a navigation model whose current entry names a
 * background prefab. Each accepted move updates the model first. It then instantiates that entry's
 * background, plays a matching audio event, asks the view to show it with a direction, and
 * refreshes the arrow buttons. Registration resets navigation and shows the first background in
 * place.
 */
using BravoNor.Common;
using BravoNor.DeckEditor.Selector;
using BravoNor.Game;
using BravoNor.UI;
using BravoNor.Utilities;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.ProgressionScreen
{
    public class ProgressionScreenViewMediator : Mediator
    {
        [Inject]
        public ProgressionScreenView View { private get; set; }

        [Inject]
        public ProgressionNavigationModel Model { private get; set; }

        [Inject]
        public ResourceInstantiator ResourceInstantiator { private get; set; }

        [Inject]
        public LocalizationMapper LocalizationMapper { private get; set; }

        [Inject]
        public SoundManagerInterface SoundManagerInterface { private get; set; }

        [Inject]
        public GameConfig GameConfig { private get; set; }

        // Section: Listened Signals

        [Inject]
        public RefreshDeckSelectionSignal DeckSelectedSignal { private get; set; }

        // Section: Widget Management

        [Inject]
        public DeckWidgetViewController DeckWidgetController { private get; set; }

        [Inject]
        public DeckWidgetConfigurator DeckWidgetConfigurator { private get; set; }

        // Section: State Providers

        [Inject]
        public ProgressionScreenPlayButtonStateProvider PlayButtonStateProvider { private get; set; }


	    public override void OnRegister()
		{
            // Listen
            View.SelectNextSignal.AddListener(HandleNextSelected);
            View.SelectPreviousSignal.AddListener(HandlePreviousSelected);
            View.PlayPressedSignal.AddListener(HandlePlaySelected);
            DeckSelectedSignal.AddListener(HandleDeckSelectionChanged);

            // Attach Deck Widget 
            DeckWidgetController.SetView(View.DeckWidget);

            // Initial setup
            Model.LookaheadLimit = View.ScreenLookaheadLimit;
            // The lookahead limit is assigned just before this reset; the first map then appears
            // with the in-place transition, which needs no current screen.
            Model.ResetProgressionNavigation();
            AddCurrentBackground(ProgressionScreenView.Direction.InPlace);
            UpdateNavigationState();
		}

        /// <summary>
        /// Undoes each registration made in OnRegister and detaches the deck widget view.
        /// </summary>
        public override void OnRemove()
        {
            View.SelectNextSignal.RemoveListener(HandleNextSelected);
            View.SelectPreviousSignal.RemoveListener(HandlePreviousSelected);
            View.PlayPressedSignal.RemoveListener(HandlePlaySelected);
            DeckSelectedSignal.RemoveListener(HandleDeckSelectionChanged);
            DeckWidgetController.SetView(null);
        }

        /// <summary>
        /// Runs on each deck selection refresh: it reconfigures the widget for the deck ID now in
        /// the game config, then enables play only if the provider judges that deck valid; the view
        /// ignores the enable call while the play button is inactive.
        /// </summary>
        private void HandleDeckSelectionChanged()
        {
            View.SetDeck(DeckWidgetConfigurator, GameConfig.PlayerSelectionData.DeckId);
            View.SetPlayButtonInteractable(PlayButtonStateProvider.IsPlayButtonEnabled());
        }

        /// <summary>
        /// Reads the model's current entry, so callers must move the model before calling; the
        /// instantiated prefab becomes the view's NextScreen.
        /// </summary>
        void AddCurrentBackground(ProgressionScreenView.Direction direction)
        {
            string prefabName = Model.GetCurrentBackgroundPrefabName();
            GameObject newBackground = ResourceInstantiator.InstantiatePrefabWithoutContextAdd(prefabName);
            string titleText = GetTitleText();

            // Play Audio
            SendAudioBackgroundEvent(prefabName);
            View.ShowMap(newBackground, titleText, direction);
        }
        void SendAudioBackgroundEvent(string backgroundName)
        {
            // Only send the data after the last /
            string strippedPath = StripPathFromPrefabPath(backgroundName);
            // Example: a prefab path Maps/Forest/ForestMap is reduced to ForestMap, then sanitized
            // and appended to Meta_Background_ to form the event name.
            string formattedName = Audio.AudioEventNameSanitizer.Sanitize(strippedPath);
            SoundManagerInterface.GenericSoundEvent("Meta_Background_" + formattedName);
        }
        string StripPathFromPrefabPath(string prefabPath)
        {
            // Takes the text after the last slash; a name with no slash comes back whole, and a
            // trailing slash yields an empty string.
            string[] splitPath = prefabPath.Split('/');
            return splitPath[splitPath.Length - 1];
        }

        string GetTitleText()
        {
            string keyForResource = Model.GetProgressionTitleLocKey();
            // A missing key gives an empty title instead of a translation lookup.
            if (string.IsNullOrEmpty(keyForResource))
            {
                return string.Empty;
            }

            return LocalizationMapper.TranslateString(keyForResource);
        }

        void HandlePreviousSelected()
        {
            // Ignoring presses mid-transition keeps a second slide from starting while the shared
            // state still holds the first slide's screens; at the first entry there is nothing to
            // go back to.
            if (View.IsTransitioning || !Model.HasPrevious())
            {
                return;
            }
            Model.Previous();
            AddCurrentBackground(ProgressionScreenView.Direction.Previous);
            UpdateNavigationState();
        }

        void HandlePlaySelected()
        {
            // Yikes. Get the map mediator so that we can trigger the command.
            // "A View should not know about it's Mediator".
            ProgressionMapViewMediator mediator = this.GetComponentInChildren<ProgressionMapViewMediator>();
            // GetComponentInChildren also checks this object itself; if no map mediator is found
            // beneath it, the press does nothing.
            if (mediator != null)
            {
                mediator.SelectFirstPlayableNode();    
            }
        }

        void HandleNextSelected()
        {
            // Same guards as Previous, applied at the last reachable entry.
            if (View.IsTransitioning || !Model.HasNext())
            {
                return;
            }
            Model.Next();
            AddCurrentBackground(ProgressionScreenView.Direction.Next);
            UpdateNavigationState();
        }

        void UpdateNavigationState()
        {
            // Arrow visibility follows the model after every move, hiding Next or Previous at the
            // ends.
            View.SetHasNext(Model.HasNext());
            View.SetHasPrevious(Model.HasPrevious());
        }
    }
}
