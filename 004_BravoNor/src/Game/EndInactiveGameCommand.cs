/*
 * Concrete concede that ends the game on behalf of the local player, using the ConcedeService
 * injected from the outer PvP context.
 */
using strange.extensions.context.api;
using BravoNor.Core;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;

namespace BravoNor.Game
{
	public class EndInactiveGameCommand : ConcedeCommand
	{
		[Inject(PvpContextKey.OUTER_CONTEXT)]
		public ConcedeService Service { private get; set; }

		protected override int GetPlayerId(GameModel gameModel)
		{
			return gameModel.LocalPlayerId;
		}

		protected override ConcedeService GetService()
		{
			return Service;
		}
	}
}
