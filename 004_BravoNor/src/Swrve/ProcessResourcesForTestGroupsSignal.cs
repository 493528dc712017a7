using System.Collections.Generic;
using strange.extensions.signal.impl;

namespace BravoNor.Swrve
{
    /// <summary>
    /// Carries the active A/B campaigns (campaign id to the resources they change) once they came in.
    /// </summary>
    public class ProcessResourcesForTestGroupsSignal : Signal<Dictionary<string, Dictionary<string, HeroesSwrveClient.ResourceValueDiff>>>
    {
    }
}
