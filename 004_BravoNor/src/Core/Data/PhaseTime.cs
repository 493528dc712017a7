namespace BravoNor.Core.Data
{
    /// <summary>
    /// The length of one phase in milliseconds, for the local player and for the opponent.
    /// </summary>
    public class PhaseTime
    {
        public long LocalPlayerTime;
        public long OpponentTime;

        public long GetTime(bool isForLocalPlayer)
        {
            return isForLocalPlayer ? LocalPlayerTime : OpponentTime;
        }
    }
}
