using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using TMPro;
using strange.extensions.signal.impl;


namespace BravoNor.ProgressionScreen
{
    /// <summary>
    /// View for the progression screen: owns the map transition state and forwards button presses
    /// through its own Signals so listeners and buttons share one instance.
    /// </summary>
    public class ProgressionScreenView : strange.extensions.mediation.impl.View
    {
        //==================================================
        // Types
        public enum Direction
        {
            InPlace,
            Next,
            Previous
        }

        //==================================================
        // Visual elements
        public GameObject ProgressionScreenBackgroundObjects;
        public GameObject DeckWidgetCanvas;

        public TextMeshProUGUI TitleText;

        // NOTE: Changed to GameObjects so that they could be disabled / enabled when within a 
        // transitional visual state.
        public GameObject PreviousButton;
        public GameObject NextButton;
        public GameObject PlayButton;

        public GameObject TransitionDivider;

        // NOTE: These were added after the project was already mostly built. This was the easiest and most
        // consistent way to add the extra transitional elements.
        ProgressionScreenState State;
        /// <summary>
        /// One transition object per direction, all sharing State, so a slide's cleanup sees the
        /// same current and next screens as the next call.
        /// </summary>
        ImmediateProgressionScreenTransition ImmediateTransition;
        SlidingProgressionScreenTransition NextTransition;
        SlidingProgressionScreenTransition PreviousTransition;

        // NOTE: This was originally set up so that they were injected into the Mediator, but through the
        // troubleshooting it was found that the injections into the Mediator are not singletons between scenes,
        // but are actual instances. The implication is that Listener A would add a listener to Button A, and Button A
        // would dispatch that Signal, but the tested manipulation (the injected Signal to the Mediator) is not
        // Listener A's Signal. It's a splinter copy? So registering listeners to the injected Signal has no effect as
        // it will never have interactions with the OnClick event of the button. Instead, we are directly referencing the
        // Signals within the view, and all of their interactions should be guaranteed.

        public readonly Signal SelectNextSignal = new Signal();
        public readonly Signal SelectPreviousSignal = new Signal();
        public readonly Signal PlayPressedSignal = new Signal();
        //==================================================
        // Setup variables for the screens

        // How many screens ahead CAN the number go?
        public int ScreenLookaheadLimit = 3;
        //==================================================
        // Animation parameters
        public float TransitionTime = 0.5f;
        public LeanTweenType TransitionEase = LeanTweenType.easeOutQuart;

        // Transition width - how much are we going to offset when transitioning
        public float MapWidth = 25f;
        //==================================================
        // Widget management
        [System.NonSerialized]
        public BravoNor.UI.DeckWidgetView DeckWidget;
        //==================================================
        public bool IsTransitioning => State.IsTransitioning;

        /// <summary>
        /// State is built here rather than in a field initializer because it needs the serialized
        /// scene references, and it must exist before base.Awake lets the mediator register and
        /// call ShowMap.
        /// </summary>
        protected override void Awake()
        {
            State = new ProgressionScreenState
            {
                ScreenAttachPoint = ProgressionScreenBackgroundObjects,
                TransitionDivider = TransitionDivider
            };
            ImmediateTransition = new ImmediateProgressionScreenTransition(State);
            NextTransition = new SlidingProgressionScreenTransition(State, 1);
            PreviousTransition = new SlidingProgressionScreenTransition(State, -1);

            // Hide until needed
            TransitionDivider.SetActive(false);

            base.Awake();
        }

        /// <summary>
        /// Cancelling running tweens stops their completion callbacks from touching screens that
        /// are being destroyed with this view.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();

            NextTransition.Cancel();
            PreviousTransition.Cancel();
        }

        public void CreateDeckWidget(BravoNor.UI.DeckWidgetFactory deckWidgetFactory)
        {
            DeckWidget = deckWidgetFactory.CreateDeckWidgetWithSelectedFaction(DeckWidgetCanvas);
            DeckWidget.SetVisible(true);
        }

        public void SetDeck(BravoNor.UI.DeckWidgetConfigurator configurator, string deckId)
        {
            configurator.Configure(DeckWidget, deckId);
        }

        /// <summary>
        /// Sets IsTransitioning before starting so the mediator rejects further Next or Previous
        /// presses until the transition finishes.
        /// </summary>
        public void ShowMap(GameObject map, string titleText, Direction direction)
        {
            SetTitleText(titleText);
            State.TransitionTime = TransitionTime;
            State.TransitionEase = TransitionEase;
            State.ScreenWidth = MapWidth;
            State.NextScreen = map;
            State.IsTransitioning = true;
            var transition = GetTransition(direction);
            StartCoroutine(RunTransition(transition));
        }
        /// <summary>
        /// Waits one frame between parenting the new screen and animating it, so the screen is
        /// placed under the attach point before any tween reads its position.
        /// </summary>
        IEnumerator RunTransition(ProgressionScreenTransition transition)
        {
            transition.SetupNextScreen();
            yield return null;
            transition.Start();
        }
        /// <summary>
        /// Any direction other than Next or Previous falls back to the immediate swap.
        /// </summary>
        ProgressionScreenTransition GetTransition(Direction direction)
        {
            if (direction == Direction.Next) return NextTransition;
            if (direction == Direction.Previous) return PreviousTransition;
            return ImmediateTransition;
        }

        void SetTitleText(string text)
        {
            if (null != TitleText)
            {
                TitleText.text = text;
            }
        }

        public void SetHasPrevious(bool hasPrevious)
        {
            PreviousButton.SetActive(hasPrevious);
        }

        public void SetHasNext(bool hasNext)
        {
            NextButton.SetActive(hasNext);
        }

        /// <summary>
        /// A Play button with no Button component reads as interactable.
        /// </summary>
        public bool GetPlayButtonInteractable()
        {
            var button = PlayButton.GetComponent<UnityEngine.UI.Button>();
            return button == null || button.interactable;
        }

        /// <summary>
        /// Does nothing while the Play button is inactive in the hierarchy, so a state set then is
        /// not applied later by itself.
        /// </summary>
        public void SetPlayButtonInteractable(bool isEnabled)
        {
            if (PlayButton == null || !PlayButton.gameObject.activeInHierarchy)
            {
                return;
            }

            var button = PlayButton.GetComponent<UnityEngine.UI.Button>();
            if (button == null)
            {
                return;
            }

            button.interactable = isEnabled;
        }

        /// <summary>
        /// 
        /// NOTE: The handlers have the side effect of adding the Next / Previous buttons to the Mediator.
        /// Removing or modifying these handlers might break the Mediator code!
        /// </summary>

        public void HandleSelectNextPressed()
        {
            SelectNextSignal.Dispatch();
        }


        public void HandleSelectPreviousPressed()
        {
            SelectPreviousSignal.Dispatch();
        }


        public void HandlePlayPressed()
        {
            PlayPressedSignal.Dispatch();
        }

    }
}
