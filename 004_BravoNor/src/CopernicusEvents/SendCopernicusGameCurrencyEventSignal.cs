using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
    /// <summary>
    /// Sends one GameCurrencyEvent metric (bound to SendCopernicusGameCurrencyEventCommand).
    /// </summary>
    public class SendCopernicusGameCurrencyEventSignal : Signal<CopernicusGameCurrencyEvent>
    {
    }
}
