using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Bool signal, bound as a singleton in GameCenterBinder.
    /// </summary>
    public class GetPersonaWasAuthenticatedByGameCenterSignal : Signal<bool>
    {
    }
}
