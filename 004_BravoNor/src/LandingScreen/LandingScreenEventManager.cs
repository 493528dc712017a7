/*
 * Keeps a queue of landing screen events ordered by SortOrder and runs them one at a time.
 * QueueEvent re-sorts the whole list after every add. Each FireNextEvent call removes the event
 * started by the previous call and then starts the new head. The class also holds two shared top
 * HUD configs, one for an interactive state and one for a non-interactive state.
 */
using BravoNor.SettingsScreen;
using BravoNor.UI;
using System;
using System.Collections.Generic;

namespace BravoNor.LandingScreen
{
    public class LandingScreenEventManager
    {
        private LandingScreenEvent CurrentEvent;

        private readonly List<LandingScreenEvent> Events = new List<LandingScreenEvent>();

        public void ClearEvents()
        {
            Events.Clear();
        }

        public void QueueEvent(LandingScreenEvent landingScreenEvent)
        {
            Events.Add(landingScreenEvent);
            // List.Sort is not stable, so two events with equal SortOrder can change places
            // whenever another event is added.
            Events.Sort(CompareByPriority);
        }

        public List<LandingScreenEvent> GetQueuedEvents()
        {
            // Returns the live list, so a caller sees later changes and any change the caller
            // makes alters the queue itself.
            return Events;
        }

        public static TopHudConfig InteractableTopHudConfig = new TopHudConfig
        {
            DisallowInteraction = false,
            ShowChatIcon = true,
            ShowGemCount = true,
            ShowSilverCount = true,
            ShowQuestsMarker = true,
            ShowSettingsButton = true,
            InitialSettingsTab = SettingsTab.Help
        };

        /// <summary>
        /// Differs from InteractableTopHudConfig only in DisallowInteraction. Both are public
        /// static fields, so a change to either one is seen by every user.
        /// </summary>
        public static TopHudConfig NonInteractableTopHudConfig = new TopHudConfig
        {
            DisallowInteraction = true,
            ShowChatIcon = true,
            ShowGemCount = true,
            ShowSilverCount = true,
            ShowQuestsMarker = true,
            ShowSettingsButton = true,
            InitialSettingsTab = SettingsTab.Help
        };

        public virtual void FireNextEvent()
        {
            // For a queue [A, B], the first call starts A, the second removes A and starts B, and
            // the third removes B and returns with nothing current.
            if (CurrentEvent != null)
            {
                CompleteEvent(CurrentEvent);
                CurrentEvent = null;
            }

            if (Events.Count == 0)
            {
                return;
            }

            //First event in list is next
            CurrentEvent = Events[0];

            // An event without an action still becomes current and stays at the head until the
            // next call. Removal is by reference, so the right event is removed even if another
            // event has since been sorted ahead of it.
            if (CurrentEvent.OnStartAction != null)
            {
                CurrentEvent.OnStartAction();
            }
        }

        private void CompleteEvent(LandingScreenEvent landingEvent)
        {
            Events.Remove(landingEvent);
        }

        private int CompareByPriority(LandingScreenEvent event1, LandingScreenEvent event2)
        {
            return event1.SortOrder.CompareTo(event2.SortOrder);
        }
    }
}
