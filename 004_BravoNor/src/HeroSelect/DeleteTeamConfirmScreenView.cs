/*
 * A confirmation view with two public handlers. Each handler raises its own signal, yes or no, and
 * the mediator turns those into a deletion decision.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace BravoNor.HeroSelect {
	public class DeleteTeamConfirmScreenView : View {
		public Signal OnYesPressedSignal = new Signal();
		public Signal OnNoPressedSignal = new Signal();

		public void OnYesPressed()
		{
			this.OnYesPressedSignal.Dispatch();
		}

		public void OnNoPressed()
		{
			this.OnNoPressedSignal.Dispatch();
		}
	}
}
