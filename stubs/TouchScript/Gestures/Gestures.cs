// Stand-in for TouchScript's gestures: tap, press, release, long press and pan (SimplePanGesture, and PanGesture, which
// extends it), recognized from the touches of their object (see Gesture).
using System;
using UnityEngine;

namespace TouchScript.Gestures
{
    /// <summary>A touch that ends where it began (within the movement threshold).</summary>
    public class TapGesture : Gesture
    {
        private bool failed;

        public event EventHandler<EventArgs> Tapped;

        internal override void TouchMoved(TouchPoint touch)
        {
            failed |= Moved(touch);
        }

        internal override void TouchEnded(TouchPoint touch)
        {
            if (TouchCount == 0)
            {
                if (!failed && !Moved(touch))
                {
                    Recognize(Tapped);
                }
                Reset();
            }
        }

        internal override void Reset()
        {
            failed = false;
        }
    }

    /// <summary>The first touch coming down.</summary>
    public class PressGesture : Gesture
    {
        public event EventHandler<EventArgs> Pressed;

        internal override void TouchBegan(TouchPoint touch)
        {
            if (TouchCount == 1)
            {
                Recognize(Pressed);
            }
        }

        internal override void TouchEnded(TouchPoint touch)
        {
        }
    }

    /// <summary>The last touch going up.</summary>
    public class ReleaseGesture : Gesture
    {
        public event EventHandler<EventArgs> Released;

        internal override void TouchEnded(TouchPoint touch)
        {
            if (TouchCount == 0)
            {
                Recognize(Released);
            }
        }
    }

    /// <summary>A touch held still for TimeToPress seconds (checked every frame).</summary>
    public class LongPressGesture : Gesture
    {
        private const float TimeToPress = 1f;
        private TouchPoint held;
        private float since;

        public event EventHandler<EventArgs> LongPressed;

        internal override void TouchBegan(TouchPoint touch)
        {
            if (TouchCount == 1)
            {
                held = touch;
                since = Time.time;
            }
        }

        internal override void TouchMoved(TouchPoint touch)
        {
            if (touch == held && Moved(touch))
            {
                held = null;
            }
        }

        internal override void TouchEnded(TouchPoint touch)
        {
            held = null;
        }

        internal override void Reset()
        {
            held = null;
        }

        private void Update()
        {
            if (held != null && Time.time - since >= TimeToPress)
            {
                held = null;
                Recognize(LongPressed);
            }
        }
    }

    public class PanGesture : Simple.SimplePanGesture
    {
    }
}

namespace TouchScript.Gestures.Simple
{
    /// <summary>A touch moving beyond the movement threshold: PanStarted, then Panned on every move until it ends.</summary>
    public class SimplePanGesture : Gesture
    {
        public event EventHandler<EventArgs> PanStarted;

        public event EventHandler<EventArgs> Panned;

        internal override void TouchMoved(TouchPoint touch)
        {
            if (State == GestureState.Possible && Moved(touch))
            {
                SetState(GestureState.Began);
                PanStarted?.Invoke(this, EventArgs.Empty);
                Panned?.Invoke(this, EventArgs.Empty);
            }
            else if (State == GestureState.Began || State == GestureState.Changed)
            {
                SetState(GestureState.Changed);
                Panned?.Invoke(this, EventArgs.Empty);
            }
        }

        internal override void TouchEnded(TouchPoint touch)
        {
            if (TouchCount == 0 && (State == GestureState.Began || State == GestureState.Changed))
            {
                SetState(GestureState.Ended);
            }
        }
    }
}
