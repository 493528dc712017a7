/*
 * Abstract Strange context base for game scenes. It resolves its start, game-start and
 * game-removed signals from its own injection binder, so callers get the instances bound in this
 * context.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
	public abstract class GameContext : BaseContext
	{
		public GameContext(MonoBehaviour view, bool autoStartup) : base(view, autoStartup) {}

		protected override Signal GetStartSignal()
		{
			return injectionBinder.GetInstance<GameContextStartedSignal>();
		}

		public Signal GetStartGameSignal()
		{
			return injectionBinder.GetInstance<StartGameSignal>();
		}

		public Signal GetGameRemovedSignal()
		{
			return injectionBinder.GetInstance<GameRemovedSignal>();
		}
	}
}
