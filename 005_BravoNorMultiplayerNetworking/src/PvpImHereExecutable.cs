using BravoNor.Engine.Utilities;
using strange.extensions.injector.api;
using System.Collections.Generic;

namespace BravoNor.Multiplayer.Networking
{
    /// <summary>
    /// Passes the game id from a server message to the presence confirmation request.
    /// </summary>
    public class PvpImHereExecutable : JsonExecutable, IExecutable
    {
        [Inject] public IMatchmakingClient MatchmakingClient { private get; set; }

        public Dictionary<string, object> Data { get; set; }

        public void Execute()
        {
            var json = new JsonValueProvider(Data);
            var ticket = json.GetValue<string>(PvPDataKey.GameId);
            MatchmakingClient.SendImHereRequest(ticket);
        }
    }
}
