/*
 * Unity view for the end-turn button. Press and release gestures become two signals, each fired
 * only when its gesture reaches Ended. EndTurn, SetOptionalEarlyEnd and SetDone drive the button's
 * look by setting its sprite and two animator bools. UseZombieOverrides swaps the sprite pair for
 * the trick variants.
 */
using TouchScript.Gestures;
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
    [RequireComponent(typeof(Animator))]
    [RequireComponent(typeof(Gesture))]
    [RequireComponent(typeof(ReleaseGesture))]
    public class EndTurnButtonView : View
    {
        public Signal EndTurnButtonSignal = new Signal();

        public Signal EndTurnButtonUpSignal = new Signal();

        public Gesture PressGesture;

        public ReleaseGesture ReleaseGesture;

        public SpriteRenderer TargetRenderer;

        public Sprite CardsPlayableSprite;

        public Sprite NoCardsPlayableSprite;

        public Sprite TricksPlayableSprite;

        public Sprite NoTricksPlayableSprite;

        [HideInInspector]
        public bool UseZombieOverrides;

        /// <summary>
        /// Fetched in Start, so EndTurn, SetOptionalEarlyEnd and SetDone need Start to have run
        /// first.
        /// </summary>
        private Animator ButtonAnimator;

        protected override void Start()
        {
            base.Start();
            SetupPressGesture();
            ButtonAnimator = GetComponent<Animator>();
        }

        protected override void OnDestroy()
        {
            RemovePressGesture();
            base.OnDestroy();
        }

        private void SetupPressGesture()
        {
            // Subscribed in Start and removed in OnDestroy, so these handlers do not outlive the
            // view.
            PressGesture.StateChanged += ButtonPressed;
            ReleaseGesture.StateChanged += ButtonUp;
        }

        private void RemovePressGesture()
        {
            PressGesture.StateChanged -= ButtonPressed;
            ReleaseGesture.StateChanged -= ButtonUp;
        }

        private void ButtonPressed(object ignoreMe, GestureStateChangeEventArgs args)
        {
            // Every other gesture state change is ignored.
            if (args.State != Gesture.GestureState.Ended) return;
            EndTurnButtonSignal.Dispatch();
        }

        private void ButtonUp(object ignoreMe, GestureStateChangeEventArgs args)
        {
            if (args.State != Gesture.GestureState.Ended) return;
            EndTurnButtonUpSignal.Dispatch();
        }
    
        public void EndTurn()
        {
            // Only InputActive is cleared; CardsPlayable keeps its last value.
            ButtonAnimator.SetBool(EndTurnAnimatorParameters.InputActiveBool.Id, false);
        }

        public void SetOptionalEarlyEnd()
        {
            TargetRenderer.sprite = UseZombieOverrides ? TricksPlayableSprite : CardsPlayableSprite;
            ActivateButton(true);
        }

        public void SetDone()
        {
            TargetRenderer.sprite = UseZombieOverrides ? NoTricksPlayableSprite : NoCardsPlayableSprite;
            ActivateButton(false);
        }

        private void ActivateButton(bool isCardsPlayable)
        {
            // OptionalEarlyEnd passes true and Done passes false. Both set InputActive to true,
            // which turns input back on after EndTurn.
            ButtonAnimator.SetBool(EndTurnAnimatorParameters.CardsPlayableBool.Id, isCardsPlayable);
            ButtonAnimator.SetBool(EndTurnAnimatorParameters.InputActiveBool.Id, true);
        }
    }
}
