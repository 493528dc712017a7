/*
 * Concedes for the local player by supplying ConcedeCommand with the local player id and the
 * concede service bound without a key.
 */
using BravoNor.Core.Services;

namespace BravoNor.Game
{
	public class ConcedeForPlayerCommand : ConcedeCommand
    {
        [Inject]
        public ConcedeService Service { private get; set; }

        protected override int GetPlayerId(Core.Utilities.GameModel gameModel)
        {
            return gameModel.LocalPlayerId;
        }

        protected override ConcedeService GetService()
        {
            return Service;
        }
    }
}
