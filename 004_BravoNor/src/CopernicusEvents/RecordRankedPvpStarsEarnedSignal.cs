using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
    /// <summary>
    /// Asks for the ranked PvP stars of the game just ended to be recorded for the gameplay metric.
    /// </summary>
    public class RecordRankedPvpStarsEarnedSignal : Signal
    {
    }
}
