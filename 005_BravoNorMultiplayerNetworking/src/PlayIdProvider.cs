/*
 * Hands out play ids counting up from zero: 0, 1, 2 and on.
 */
namespace BravoNor.Multiplayer.Networking
{
    public class PlayIdProvider
    {
        int PlayId;

        public virtual int NextPlayId()
        {
            return PlayId++;
        }
    }
}
