using BravoNor.Core.Utilities;
using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
    /// <summary>
    /// Carries both decks of the match and the local deck id, for the play metrics.
    /// </summary>
    public class RecordDecksForMetricsSignal : Signal<DeckData[], string>
    {
    }
}
