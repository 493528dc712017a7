using strange.extensions.signal.impl;

namespace BravoNor.Cheats
{
    /// <summary>
    /// Opens the debug progression map; CheatsBinder runs SetPveCommand then ShowDebugPVECommand.
    /// </summary>
    public class ShowDebugPVESignal : Signal
    {
    }
}
