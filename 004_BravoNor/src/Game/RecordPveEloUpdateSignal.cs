using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
    /// <summary>
    /// Carries the player's PvE rating and its change after a match, for the play metrics.
    /// </summary>
    public class RecordPveEloUpdateSignal : Signal<int, int>
    {
    }
}
