/*
 * Plays screen transitions one at a time, in the order they arrive. Enqueue adds a transition and
 * starts it at once if none is running. When the running transition fires OnComplete, the queue
 * unloads specialized transition views if the destroyer held the previous screen, clears the
 * current slot and starts the next queued transition. ScreenTransitionType holds the view type
 * keys used by the transition table.
 */
namespace BravoNor.Common
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using UnityEngine;
    using BravoNor.Engine;
    using BravoNor.Game;
    using strange.extensions.context.api;

    public class ScreenTransitionQueue
    {
        private readonly Queue<ScreenTransition> Transitions = new Queue<ScreenTransition>();
        private ScreenTransition CurrentTransition;

        [Inject]
        public ScreenTransitionViewFactory ViewFactory { private get; set; }

        [Inject]
        public ChannelLogger Logger { private get; set; }

        public virtual void Enqueue(ScreenTransition transition)
        {
            this.Transitions.Enqueue(transition);
            this.PlayNextTransition();
        }

        [Conditional("DEBUG")]
        private void LogTransition(ScreenTransition transition)
        {
            // ToString is passed as a delegate rather than a string, and calls to this method are
            // compiled out unless DEBUG is defined.
            this.Logger.LogDebug(LogChannels.SCREEN_LOADER, transition.ToString);
        }

        private void PlayNextTransition()
        {
            bool next = this.CanPlayNextTransition();
            if (next)
            {
                this.CurrentTransition = this.Transitions.Dequeue();
                this.CurrentTransition.OnComplete.AddListener(this.HandleTransitionComplete);
                this.CurrentTransition.Start();
            }
        }

        private bool CanPlayNextTransition()
        {
            // A non-null CurrentTransition means one is still playing, so new arrivals wait in the
            // queue.
            return this.CurrentTransition == null && this.Transitions.Count > 0;
        }

        private void HandleTransitionComplete()
        {
            // Null screens fall back to empty names here, unlike the Background name that the
            // factory uses.
            var currentScreen = CurrentTransition.CurrentScreen == null ? string.Empty : CurrentTransition.CurrentScreen.Name;
            var nextScreen = CurrentTransition.NextScreen == null ? string.Empty : CurrentTransition.NextScreen.Name;
            if (CurrentTransition.ScreenDestroyer.Contains(CurrentTransition.CurrentScreen))
            {
                ViewFactory.UnloadSpecializedTransitions(currentScreen, nextScreen);
            }

            this.CurrentTransition.OnComplete.RemoveListener(this.HandleTransitionComplete);
            // This must be cleared before PlayNextTransition, or CanPlayNextTransition would keep
            // the queue stalled.
            this.CurrentTransition = null;
            this.PlayNextTransition();
        }
    }

    public class ScreenTransitionType
    {
        public const string FADE_TO_BLACK = "FadeToBlack";
        public const string FADE_TO_BLACK_WITH_LOADER = "FadeToBlackWithLoader";
        public const string VERSUS_SCREEN = "VersusScreen";
    }
}
