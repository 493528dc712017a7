/*
 * Runs a supplied Action as one queued animation step, then marks itself complete and signals
 * completion right after the call.
 */
using System;

namespace BravoNor.Game {
	public class ExecuteActionEffectAnimation : EffectAnimation {
		public Action Action;
		private bool IsComplete;
		public override bool IsCompleted() {
			return IsComplete;
		}
		public override bool CanYield() {
			return IsComplete;
		}
		protected override void OnStarted() {
			Action ();
			IsComplete = true;
			this.CompleteSignal.Dispatch(this);
		}
	}
}
