using System;
using strange.extensions.signal.impl;

namespace BravoNor.Swrve
{
    /// <summary>
    /// Asks for the A/B campaigns to be fetched again; the action is told whether that worked.
    /// </summary>
    public class UpdateSwrveCampaignsSignal : Signal<Action<bool>>
    {
    }
}
