using strange.extensions.signal.impl;

namespace BravoNor.Identity
{
    /// <summary>
    /// Asks for the saved data of the conflicted personas, so the player can pick one.
    /// </summary>
    public class LookUpDataForIdentityReconciliationSignal : Signal
    {

    }
}
