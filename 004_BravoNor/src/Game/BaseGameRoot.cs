/*
 * Base view for the game scene that dispatches the start-game and game-removed signals;
 * base.context is cast to GameContext, so it must hold one.
 */
using strange.extensions.context.impl;

namespace BravoNor.Game
{
	public abstract class BaseGameRoot : ContextView
	{
		protected BaseGameRoot()
		{
		}

		public void SendStartGameSignal()
		{
			GameContext context = (GameContext)base.context;
			context.GetStartGameSignal().Dispatch();
		}

		public void SendGameRemovedSignal()
		{
			GameContext context = (GameContext)base.context;
			context.GetGameRemovedSignal().Dispatch();
		}
	}
}
