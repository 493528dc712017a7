/*
 * Links TouchScript gestures to callbacks that fire only when a gesture reaches the Ended state.
 */
using System;
using strange.extensions.signal.impl;
using TouchScript.Gestures;

namespace BravoNor.Utilities
{
    public static class GestureMapper
    {
        public static void MapGestureToSignal(Gesture gesture, Signal signal)
        {
            // Each call adds another anonymous subscription that is never removed, so mapping the
            // same gesture twice makes it dispatch twice.
            gesture.StateChanged += delegate(object sender, GestureStateChangeEventArgs args)
            {
                if (args.State == Gesture.GestureState.Ended)
                {
                    signal.Dispatch();
                }
            };
        }

        public static void MapGestureToHandler(Gesture gesture, Action<Gesture> handler)
        {
            gesture.StateChanged += delegate(object sender, GestureStateChangeEventArgs args)
            {
                if (args.State == Gesture.GestureState.Ended)
                {
                    handler.Invoke(gesture);
                }
            };
        }
    }
}
