using strange.extensions.signal.impl;

namespace BravoNor.Identity
{
    /// <summary>
    /// Carries the data found for the conflicted personas once the look-up ends.
    /// </summary>
    public class OnLookUpDataForIdentityReconciliationCompletedSignal : Signal<IdentityDataSet>
    {

    }
}
