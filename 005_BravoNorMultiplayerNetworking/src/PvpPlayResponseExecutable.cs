using System.Collections.Generic;
using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    /// <summary>
    /// The server took our play: the next queued play can go.
    /// </summary>
    public class PvpPlayResponseExecutable : JsonExecutable, IExecutable
    {
        [Inject]
        public PvpPlayPoster PlayPoster { private get; set; }

        public Dictionary<string, object> Data { get; set; }

        public void Execute()
        {
            PlayPoster.HandlePostComplete();
        }
    }
}
