using System;

namespace BravoNor.Multiplayer.Networking
{
    /// <summary>
    /// Runs an action after a delay unless the returned handle is cancelled first.
    /// </summary>
    public interface CancelableDelayHandler
    {
        Cancelable Delay(float seconds, Action onCompletion);
    }
}
