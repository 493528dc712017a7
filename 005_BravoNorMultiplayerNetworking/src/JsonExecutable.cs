using System.Collections.Generic;
using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    /// <summary>
    /// Reply handler that is given the parsed JSON body before it runs.
    /// </summary>
    public interface JsonExecutable : IExecutable
    {
        Dictionary<string, object> Data { get; set; }
    }
}
