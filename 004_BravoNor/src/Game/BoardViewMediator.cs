/*
 * Turns recognized taps on the board into BoardTappedSignal dispatches carrying the world
 * position. Taps are dropped while the screen input blocker is reported up. OnRegister subscribes
 * to both the gesture and the blocker signal, and OnRemove removes both, so no handler outlives
 * the mediator.
 */
using BravoNor.Common;
using strange.extensions.signal.impl;
using TouchScript.Gestures;
using UnityEngine;

using gesture = TouchScript.Gestures.Gesture;

namespace BravoNor.Game
{
	public class BoardViewMediator : strange.extensions.mediation.impl.Mediator
	{
	    [Inject] public BoardViewComponent View {private get; set;}
        [Inject] public BoardTappedSignal TapSignal { private get; set; }
        [Inject] public EnableScreenInputBlockerSignal EnableScreenInputBlockerSignal { private get; set; }

        /// <summary>
        /// Starts false, so taps pass through until EnableScreenInputBlockerSignal first reports
        /// the blocker enabled.
        /// </summary>
        private bool IsScreenBlockerUp;
		public override void OnRegister()
		{
            View.TapGesture.StateChanged += HandleBoardTapped;
		    this.EnableScreenInputBlockerSignal.AddListener(this.SetIsScreenBlockerUp);
        }

		public override void OnRemove()
		{
		    View.TapGesture.StateChanged -= HandleBoardTapped;
		    this.EnableScreenInputBlockerSignal.RemoveListener(this.SetIsScreenBlockerUp);
        }

        private void HandleBoardTapped(object sender, GestureStateChangeEventArgs args)
        {
            // Only the Recognized state leads to a dispatch; every other gesture state change is
            // ignored.
            if (args.State == gesture.GestureState.Recognized)            
            {
                if (this.IsScreenBlockerUp)
                {
                    return;
                }
                Vector3 tapPosition = this.View.GetTapPosition();
                this.TapSignal.Dispatch(tapPosition);
            }
        }
        
        private void SetIsScreenBlockerUp(bool blockerEnabled)
        {
            this.IsScreenBlockerUp = blockerEnabled;
        }
	}
}
