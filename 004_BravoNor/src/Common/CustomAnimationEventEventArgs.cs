/*
 * Wraps a Unity AnimationEvent in EventArgs for standard .NET event handlers. The value is set
 * only at construction.
 */
using System;
using UnityEngine;

namespace BravoNor.Common
{
    public class CustomAnimationEventEventArgs : EventArgs
    {
        public CustomAnimationEventEventArgs(AnimationEvent animationEvent)
        {
            AnimationEvent = animationEvent;
        }

        public AnimationEvent AnimationEvent { get; private set; }
    }
}
