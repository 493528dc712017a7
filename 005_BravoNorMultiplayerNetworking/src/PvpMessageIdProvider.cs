/*
 * Holds the last message id for polling, starting at 0; PvpMessagePoller sends it under the l key.
 */
namespace BravoNor.Multiplayer.Networking
{
    public class PvpMessageIdProvider
    {
        long _lastMessageId;

        public virtual long GetLastMessageId()
        {
            return _lastMessageId;
        }

        public virtual void SetLastMessageId(long lastMessageId)
        {
            _lastMessageId = lastMessageId;
        }
    }
}
