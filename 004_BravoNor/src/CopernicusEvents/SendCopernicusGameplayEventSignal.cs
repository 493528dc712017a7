using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
    /// <summary>
    /// Sends the Gameplay metric of the game just ended, from the CopernicusGameplayEvent.
    /// </summary>
    public class SendCopernicusGameplayEventSignal : Signal
    {
    }
}
