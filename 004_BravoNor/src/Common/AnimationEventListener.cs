/*
 * Relays Unity animation events, which clips call by method name, to C# events. Each event starts
 * with an empty delegate, so raising it needs no null check. The start and complete events pass
 * null args, and custom events wrap the AnimationEvent.
 */
using UnityEngine;
using System;

namespace BravoNor.Common
{
    public class AnimationEventListener : MonoBehaviour
    {

        public event EventHandler AnimationComplete = delegate { };
        public event EventHandler AnimationStarted = delegate { };
        public event EventHandler<CustomAnimationEventEventArgs> AnimationTriggeredCustomEvent = delegate{};

        public void OnAnimationStarted(AnimationEvent animationEvent)
        {
            AnimationStarted(this, null);
        }

        public void OnAnimationComplete(AnimationEvent animationEvent)
        {
            AnimationComplete(this, null);
        }

        public void OnCustomAnimationEvent(AnimationEvent animationEvent)
        {
            AnimationTriggeredCustomEvent(this, new CustomAnimationEventEventArgs(animationEvent));
        }

    }
}
