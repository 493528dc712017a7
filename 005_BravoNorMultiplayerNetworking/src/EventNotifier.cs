using System;

namespace BravoNor.Multiplayer.Networking
{
    public interface EventNotifier
    {
        void SubscribeForEvent(string connectionEvent, Action action);

        void UnsubscribeFromEvent(string connectionEvent, Action action);

        void NotifyOfEvent(string key);
    }
}
