/*
 * Concedes on behalf of the opponent by supplying ConcedeCommand with the model's opponent player
 * id and the concede service bound under the PvP concede key.
 */
using BravoNor.Core.Services;
using BravoNor.Core;

namespace BravoNor.Game
{
    public class ConcedeForOpponentCommand : ConcedeCommand
    {
        [Inject(PvpContextKey.CONCEDE_SERVICE)]
        public ConcedeService Service { private get; set; }

        protected override int GetPlayerId(Core.Utilities.GameModel gameModel)
        {
            return gameModel.OpponentPlayerId;
        }

        protected override ConcedeService GetService()
        {
            return Service;
        }
    }
}
