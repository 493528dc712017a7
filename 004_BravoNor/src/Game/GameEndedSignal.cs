using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
    /// <summary>
    /// Carries the match is over and its results are recorded.
    /// </summary>
    public class GameEndedSignal : Signal
    {
    }
}
