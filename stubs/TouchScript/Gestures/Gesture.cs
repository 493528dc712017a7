// Stand-in for TouchScript's Gesture and GestureStateChangeEventArgs: a component that follows the touches that began
// on its object and recognizes its gesture from them, raising StateChanged on every change of state. Discrete gestures
// (tap, press, release, long press) go straight to Recognized (= Ended); continuous ones (pan) go Began, Changed, Ended.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TouchScript.Gestures
{
    public class GestureStateChangeEventArgs : EventArgs
    {
        public GestureStateChangeEventArgs(Gesture.GestureState state)
        {
            State = state;
        }

        public Gesture.GestureState State { get; }
    }

    public abstract class Gesture : MonoBehaviour
    {
        public enum GestureState
        {
            Possible,
            Began,
            Changed,
            Ended,
            Cancelled,
            Failed,
            Recognized = Ended
        }

        /// <summary>How far (pixels) a touch may move and still count as holding still; beyond it a pan starts.</summary>
        internal const float MovementThreshold = 20f;

        private readonly List<TouchPoint> touches = new List<TouchPoint>();
        private GestureState state;

        public event EventHandler<GestureStateChangeEventArgs> StateChanged;

        /// <summary>Screen position of the latest touch of this gesture.</summary>
        public Vector2 ScreenPosition { get; private set; }

        internal GestureState State
        {
            get { return state; }
        }

        internal int TouchCount
        {
            get { return touches.Count; }
        }

        /// <summary>Drops the gesture's touches; a gesture under way goes to Cancelled.</summary>
        public void Cancel()
        {
            touches.Clear();
            if (state == GestureState.Began || state == GestureState.Changed)
            {
                SetState(GestureState.Cancelled);
            }
            Reset();
        }

        internal void Begin(TouchPoint touch)
        {
            touches.Add(touch);
            ScreenPosition = touch.Position;
            TouchBegan(touch);
        }

        internal void Move(TouchPoint touch)
        {
            if (touches.Contains(touch))
            {
                ScreenPosition = touch.Position;
                TouchMoved(touch);
            }
        }

        internal void End(TouchPoint touch)
        {
            if (touches.Remove(touch))
            {
                ScreenPosition = touch.Position;
                TouchEnded(touch);
            }
        }

        internal virtual void TouchBegan(TouchPoint touch)
        {
        }

        internal virtual void TouchMoved(TouchPoint touch)
        {
        }

        internal abstract void TouchEnded(TouchPoint touch);

        /// <summary>Clears what the gesture tracked about its touches.</summary>
        internal virtual void Reset()
        {
        }

        /// <summary>Raises the gesture's own event, then goes to Recognized.</summary>
        internal void Recognize(EventHandler<EventArgs> handler)
        {
            handler?.Invoke(this, EventArgs.Empty);
            SetState(GestureState.Recognized);
        }

        internal void SetState(GestureState next)
        {
            state = next;
            StateChanged?.Invoke(this, new GestureStateChangeEventArgs(next));
            if (next == GestureState.Ended || next == GestureState.Cancelled || next == GestureState.Failed)
            {
                state = GestureState.Possible;
            }
        }

        internal static bool Moved(TouchPoint touch)
        {
            return Vector2.Distance(touch.Position, touch.StartPosition) > MovementThreshold;
        }
    }
}
