using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Carries IsSuccess from CheckIfAuthenticatedByGoogleCommand to its listeners.
    /// </summary>
    public class GetPersonaWasAuthenticatedByGoogleSignal : Signal<bool>
    {
    }
}
