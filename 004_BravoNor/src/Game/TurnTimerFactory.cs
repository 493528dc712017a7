/*
 * Creates turn timers as components added to the context root object. Each timer gets an id from a
 * counter that starts at zero, and it is given either a duration or parameters, depending on the
 * overload.
 */
using BravoNor.Engine;
using strange.extensions.context.api;
using UnityEngine;

namespace BravoNor.Game
{
	public class TurnTimerFactory
	{
		private int NextTimerId;

		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject Root { private get; set; }

		[Inject]
		public ChannelLogger Logger { private get; set; }

		public virtual TurnTimer CreateTurnTimer(long duration)
		{
			var gameObject = CreateTurnTimer();
			gameObject.Duration = duration;
			return gameObject;
		}

		public virtual TurnTimer CreateTurnTimer(TurnTimerParameters parameters)
		{
			var gameObject = CreateTurnTimer();
			gameObject.Parameters = parameters;
			return gameObject;
		}

		private TurnTimerComponent CreateTurnTimer()
		{
			var rootComponent = Root.AddComponent<TurnTimerComponent>();
			// Logging comes before the increment, so the logged number equals the id that is
			// assigned.
			Logger.LogDebug("TURN_TIMERS", "Creating Turntimer: " + NextTimerId);
			rootComponent.Id = NextTimerId++;
			return rootComponent;
		}
	}
}
