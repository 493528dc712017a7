/*
 * Builds a fresh base dictionary for each game-phase request (init, poll, play), holding the
 * matchmaking ticket under gi; callers add their own keys to it.
 */
using strange.extensions.injector.api;
using System.Collections.Generic;

namespace BravoNor.Multiplayer.Networking
{
    public class PvpGameMessageFactory
    {
        [Inject] public PvpModel PvpModel { private get; set; }

        public virtual Dictionary<string, string> CreateGameMessage()
        {
            return new Dictionary<string, string>
            {
                [PvPDataKey.GameId] = PvpModel.MatchmakingTicket
            };
        }
    }
}
