namespace BravoNor.Multiplayer.Networking
{
    /// <summary>
    /// How often and how long apart a request is retried; the defaults mean no retry.
    /// </summary>
    public class RetryParameters
    {
        public int RetryCount;
        public float RetryDelay;
        public int ForcedRetryCount;
    }
}
