/*
 * Switches EffectVisualFactory components on this GameObject in a fixed series as a matching card
 * avatar animation event repeats. Each event with the configured id fires the next unfired
 * listener, which enables or disables every factory sharing its OnOffId according to OnOffToggle.
 * ResetState re-arms the whole series and sets those factories the opposite way.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Game
{
    public class OnOffEventsComponent : MonoBehaviour, CardAvatarAnimationEventListener
    {
        public int EventId;
        public List<ToggleableEventListener> EventSeries;
        public bool OnOffToggle;
        private EffectVisualFactory[] EffectVisualFactories;

        public void Start()
        {
            // Start fills the factory cache, so HandleEvent and ResetState depend on it having run
            // first.
            EffectVisualFactories = GetComponents<EffectVisualFactory>();
        }

        public void HandleEvent(int eventId)
        {
            if (eventId == EventId)
            {
                foreach (ToggleableEventListener listener in EventSeries)
                {
                    if (!listener.HasFired)
                    {
                        listener.HasFired = true;
                        SetEffectVisualFactoryEnabled(listener.OnOffId, OnOffToggle);
                        // Returning after the first unfired listener means one event advances the
                        // series by one step; once all have fired, further events do nothing until
                        // ResetState.
                        return;
                    }
                }
            }
        }

        public void ResetState()
        {
            foreach (ToggleableEventListener listener in EventSeries)
            {
                listener.HasFired = false;
                SetEffectVisualFactoryEnabled(listener.OnOffId, !OnOffToggle);
            }
        }

        private void SetEffectVisualFactoryEnabled(int onOffId, bool toggle)
        {
            foreach (EffectVisualFactory factory in EffectVisualFactories)
            {
                // Every factory with a matching OnOffId is switched, so several factories can
                // share one step.
                if (factory.OnOffId == onOffId)
                {
                    factory.enabled = toggle;
                }
            }
        }
    }
}
