/*
 * Keeps the last play id given to TrackLastPlay and reads play ids out of message data, returning
 * -1 when one cannot be read.
 */
using System.Collections.Generic;

namespace BravoNor.Multiplayer.Networking
{
    public class PlayIdTracker
    {
        public const int INVALID_ID = -1;

        int LastPlayId = INVALID_ID;

        public virtual void TrackLastPlay(int playId)
        {
            LastPlayId = playId;
        }

        /// <summary>
        /// Example: after TrackLastPlay(5), ids 0 to 5 count as received and 6 does not; before any
        /// tracking none do.
        /// </summary>
        public virtual bool HasReceivedPlay(int playId)
        {
            if (playId <= INVALID_ID) return false;

            return playId <= LastPlayId;
        }

        public virtual int GetPlayIdFromData(Dictionary<string, object> data)
        {
            if (data == null) return INVALID_ID;

            // A missing key leaves value null, whose parse throws, and a non-string value fails
            // the cast; both end as INVALID_ID.
            data.TryGetValue(PvPDataKey.PlayId, out var value);

            try
            {
                return int.Parse((string) value);
            }
            catch (System.Exception)
            {
                return INVALID_ID;
            }
        }
    }
}
