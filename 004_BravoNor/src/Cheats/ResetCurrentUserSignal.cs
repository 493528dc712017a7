using strange.extensions.signal.impl;

namespace BravoNor.Cheats
{
    /// <summary>
    /// Cheat: starts the current user over; bound to ResetCurrentUserCommand.
    /// </summary>
    public class ResetCurrentUserSignal : Signal
    {
    }
}
