using System.Collections.Generic;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Services
{
    /// <summary>
    /// Which engine player entity each selection's player id became.
    /// </summary>
    public class GameInitializationData
    {
        public readonly List<PlayerIdData> PlayerIds = new List<PlayerIdData>();
    }
}
