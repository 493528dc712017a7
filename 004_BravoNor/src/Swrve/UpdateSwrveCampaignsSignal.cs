using System;
using strange.extensions.signal.impl;

namespace BravoNor.Swrve
{
    /// <summary>
    /// Fetches the user's A/B campaigns anew; the action learns whether that worked.
    /// </summary>
    public class UpdateSwrveCampaignsSignal : Signal<Action<bool>>
    {
    }
}
