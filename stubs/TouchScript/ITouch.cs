// Stand-in for TouchScript's ITouch: one finger on the screen, from its begin to its end.
using System.Collections.Generic;
using TouchScript.Gestures;
using UnityEngine;

namespace TouchScript
{
    public interface ITouch
    {
        int Id { get; }
    }

    internal sealed class TouchPoint : ITouch
    {
        internal TouchPoint(int id, Vector2 position)
        {
            Id = id;
            Position = position;
            StartPosition = position;
        }

        public int Id { get; }

        internal Vector2 Position { get; set; }

        internal Vector2 StartPosition { get; }

        /// <summary>The gestures under the touch when it began; they follow it to its end.</summary>
        internal List<Gesture> Gestures { get; } = new List<Gesture>();

        /// <summary>The UI pointer of a touch that began on the UI, else null.</summary>
        internal UnityEngine.EventSystems.PointerEventData Pointer { get; set; }
    }
}
