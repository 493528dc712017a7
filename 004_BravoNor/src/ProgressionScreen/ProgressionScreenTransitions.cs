/*
 * Two ways to swap the progression map, both working on one shared ProgressionScreenState that the
 * view fills with NextScreen and IsTransitioning before calling SetupNextScreen, waiting a frame,
 * then calling Start. The immediate version destroys the old screen and promotes the new one at
 * once. The sliding version tweens the old screen, the new screen and the divider together. It
 * promotes the new screen, hides the divider and clears IsTransitioning only when the last of
 * those three tweens finishes.
 */
using UnityEngine;
using System.Collections.Generic;

using BravoNor.Utilities;

namespace BravoNor.ProgressionScreen
{
    /// <summary>
    /// This abstraction allows us to swap out transitions as needed for the specific scenario
    /// </summary>
    /// 
    public class ImmediateProgressionScreenTransition : ProgressionScreenTransition
    {
        readonly ProgressionScreenState ScreenState;
        public ImmediateProgressionScreenTransition(ProgressionScreenState state)
        {
            ScreenState = state;
        }

        public void SetupNextScreen()
        {
            // Parenting under the attach point and then resetting scale and local position puts
            // the new screen at the attach point's origin at unit size.
            ScreenState.NextScreen.transform.parent = ScreenState.ScreenAttachPoint.transform;
            ScreenState.NextScreen.transform.localScale = Vector3.one;
            ScreenState.NextScreen.transform.localPosition = Vector3.zero;
        }
        public void Start()
        {
            // Cleanup
            if(null != ScreenState.CurrentScreen)
            {
                GameObject.Destroy(ScreenState.CurrentScreen);
                ScreenState.CurrentScreen = null;
            }

            // Promoting NextScreen and clearing IsTransitioning lets the mediator accept the next
            // Next or Previous press.
            ScreenState.CurrentScreen = ScreenState.NextScreen;
            ScreenState.NextScreen = null;
            ScreenState.IsTransitioning = false;
        }
    }

    public class SlidingProgressionScreenTransition : ProgressionScreenTransition
    {
        readonly ProgressionScreenState ScreenState;

        // Direction modifier is -1 for <- and 1 for ->
        readonly int Direction;
        readonly TweenFactory TweenFactory = TweenFactory.GetInstance();

        /// <summary>
        /// Tweens of the current transition still in flight; the screen swap happens when this list
        /// empties.
        /// </summary>
        readonly List<LTDescr> RunningTweens = new List<LTDescr>();

        public SlidingProgressionScreenTransition(ProgressionScreenState state, int direction)
        {
            ScreenState = state;
            Direction = direction;
        }

        public void SetupNextScreen()
        {
            // Example: with ScreenWidth 25 and Direction 1 the new screen starts at x = 12.5, half
            // a width to the right, and later slides to 0.
            Vector3 startPosition = new Vector3(ScreenState.ScreenWidth * 0.5f * Direction, 0, 0);

            ScreenState.NextScreen.transform.parent = ScreenState.ScreenAttachPoint.transform;
            ScreenState.NextScreen.transform.localScale = Vector3.one;
            ScreenState.NextScreen.transform.localPosition = startPosition;
        }

        public void Start()
        {
            AnimateCurrentScreen();
            AnimateNextScreen();
            AnimateDivider();
        }

        void AnimateNextScreen()
        {
            LTDescr tween = TweenFactory.MoveLocalX(ScreenState.NextScreen, 0f, ScreenState.TransitionTime);
            SetupTween(tween);
        }
        
        void AnimateCurrentScreen()
        {
            // Mirror of the incoming offset: with width 25 and Direction 1 the old screen leaves
            // toward x = -12.5.
            float targetValue = ScreenState.ScreenWidth * 0.5f * Direction * -1;
            LTDescr tween = TweenFactory.MoveLocalX(ScreenState.CurrentScreen, targetValue, ScreenState.TransitionTime);
            SetupTween(tween);
        }

        void AnimateDivider()
        {
            // Start immediately
            Vector3 localPosition = ScreenState.TransitionDivider.transform.localPosition;
            // The divider jumps to a quarter width on the incoming side (6.25 for width 25 and
            // Direction 1) and is shown before its tween starts.
            localPosition.x = ScreenState.ScreenWidth * 0.25f * Direction;
            ScreenState.TransitionDivider.transform.localPosition = localPosition;
            ScreenState.TransitionDivider.SetActive(true);

            // Animate off
            // 25% of the "left" is the target.
            float targetValue = ScreenState.ScreenWidth * 0.25f * Direction * -1;
            LTDescr tween = TweenFactory.MoveLocalX(ScreenState.TransitionDivider, targetValue, ScreenState.TransitionTime);
            SetupTween(tween);
        }

        void SetupTween(LTDescr tween)
        {
            tween.setEase(ScreenState.TransitionEase);
            tween.onCompleteObject = OnComplete;
            // Passing the tween as its own completion parameter lets OnComplete remove exactly
            // that entry from RunningTweens.
            tween.onCompleteParam = tween;
            RunningTweens.Add(tween);
        }

        /// <summary>
        /// Cancels every tween still listed and empties the list; the view calls this on destroy
        /// for both sliding transitions.
        /// </summary>
        public void Cancel()
        {
            foreach (LTDescr tween in RunningTweens)
            {
                tween.cancel();
            }

            RunningTweens.Clear();
        }

        private void OnComplete(object tween)
        {
            RunningTweens.Remove((LTDescr)tween);

            // Only the last of the three completions performs the swap, so the old screen stays
            // until all motion ends.
            if (RunningTweens.Count == 0)
            {
                GameObject.Destroy(ScreenState.CurrentScreen);
                ScreenState.CurrentScreen = ScreenState.NextScreen;
                ScreenState.NextScreen = null;
                ScreenState.TransitionDivider.SetActive(false);
                ScreenState.IsTransitioning = false;
            }
        }
    }
}
