/*
 * Connects a timer view to started timers. It listens for the shared start signal and passes on
 * only the timers whose parameters match the view's settings.
 */
using strange.extensions.mediation.impl;

namespace BravoNor.Game
{
	public class TurnTimerViewMediator : Mediator
	{
		[Inject]
		public TurnTimerViewController View { private get; set; }

		[Inject]
		public TurnTimerStartedSignal StartSignal { private get; set; }

		public override void OnRegister()
		{
			StartSignal.AddListener(HandleTurnTimerStarted);
		}

		public override void OnRemove()
		{
			StartSignal.RemoveListener(HandleTurnTimerStarted);
		}

		private void HandleTurnTimerStarted(TurnTimerParameters timerParameters, TurnTimer timer)
		{
			if (IsForThisView(timerParameters))
			{
				View.StartObservingTimer(timer);
			}
		}

		private bool IsForThisView(TurnTimerParameters timerParameters)
		{
			// A mulligan view matches only mulligan timers, and a mulligan timer matches only
			// mulligan views, whatever the player side. Otherwise the local player flags must be
			// equal.
			if (View.IsForMulligans || timerParameters.IsForMulligans)
			{
				return View.IsForMulligans == timerParameters.IsForMulligans;
			}
			return timerParameters.IsForLocalPlayer == View.IsForLocalPlayer;
		}
	}
}
