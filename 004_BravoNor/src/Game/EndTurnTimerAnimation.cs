/*
 * Stops a turn timer as a queued effect animation: on start it logs the timer id, stops the timer,
 * removes it from the shared timer stack and deletes it.
 */
using BravoNor.Engine;

namespace BravoNor.Game
{
	public class EndTurnTimerAnimation : EffectAnimation
	{
		[Inject]
		public TurnTimerStack TimerStack { private get; set; }
		[Inject]
		public ChannelLogger Logger { private get; set; }

		public TurnTimer Timer;

		/// <summary>
		/// Always complete and yieldable, so nothing waits on it after OnStarted.
		/// </summary>
		public override bool IsCompleted() {
			return true;
		}

		public override bool CanYield() {
			return true;
		}

		protected override void OnStarted() {
			Logger.LogDebug("TURN_TIMERS", "Ending Turn Timer: " + Timer.GetId());
			this.Timer.Stop ();
			TimerStack.Remove (Timer);
			Timer.Delete ();
		}
	}
}
