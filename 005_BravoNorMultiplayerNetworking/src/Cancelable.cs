namespace BravoNor.Multiplayer.Networking
{
    /// <summary>
    /// Handle to a request or delay in flight; IsRetrying is true while the request is being
    /// retried after a failure.
    /// </summary>
    public interface Cancelable
    {
        void Cancel();

        bool IsRetrying { get; }
    }
}
