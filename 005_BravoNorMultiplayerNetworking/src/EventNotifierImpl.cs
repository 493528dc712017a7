/*
 * Keeps a list of callbacks for each event name. SubscribeForEvent appends to that list,
 * UnsubscribeFromEvent removes one entry from it, and NotifyOfEvent calls each registered callback
 * in subscription order.
 */
using System;
using System.Collections.Generic;

namespace BravoNor.Multiplayer.Networking
{
    public class EventNotifierImpl : EventNotifier
    {
        private readonly Dictionary<string, List<Action>> ConnectionEventSubscribers = new Dictionary<string, List<Action>>();

        public void SubscribeForEvent(string connectionEvent, Action action)
        {
            // Empty names and null actions are ignored, and the same action subscribed twice is
            // stored twice and runs twice per notification.
            if (string.IsNullOrEmpty(connectionEvent) || action == null) return;
            if (ConnectionEventSubscribers.ContainsKey(connectionEvent))
                ConnectionEventSubscribers[connectionEvent].Add(action);
            else
                ConnectionEventSubscribers.Add(connectionEvent, new List<Action> { action });
        }

        public void UnsubscribeFromEvent(string connectionEvent, Action action)
        {
            if (ConnectionEventSubscribers.ContainsKey(connectionEvent))
            {
                ConnectionEventSubscribers[connectionEvent].Remove(action);
            }
        }

        public void NotifyOfEvent(string key)
        {
            if (!ConnectionEventSubscribers.ContainsKey(key)) return;
            // Iterating over a copy lets a callback subscribe or unsubscribe during notification
            // without changing the list being walked.
            foreach (var subscription in ConnectionEventSubscribers[key].ToArray()) subscription();
        }
    }
}
