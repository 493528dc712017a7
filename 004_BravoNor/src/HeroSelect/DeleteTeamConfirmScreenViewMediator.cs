/*
 * Turns the confirm screen's yes and no presses into a dispatch of CustomDeckDeletedSignal with
 * true or false. Listeners are added on register and removed on remove.
 */
using BravoNor.Common;
using strange.extensions.mediation.impl;

namespace BravoNor.HeroSelect {
	public class DeleteTeamConfirmScreenViewMediator : Mediator {

		[Inject]
		public DeleteTeamConfirmScreenView View {
			private get;
			set;
		}

		[Inject]
		public ScreenLoader ScreenLoader {
			private get;
			set;
		}

		[Inject]
		public CustomDeckDeletedSignal CustomDeckDeletedSignal { private get; set; }

		public override void OnRegister()
		{
			base.OnRegister();

			this.View.OnYesPressedSignal.AddListener(this.OnYesPressed);
			this.View.OnNoPressedSignal.AddListener(this.OnNoPressed);
		}

		public override void OnRemove()
		{
			base.OnRemove();

			this.View.OnYesPressedSignal.RemoveListener(this.OnYesPressed);
			this.View.OnNoPressedSignal.RemoveListener(this.OnNoPressed);
		}

		private void OnNoPressed() {
			// Reports false, then closes the overlay itself.
			CustomDeckDeletedSignal.Dispatch(false);
			Dismiss();
		}

		private void OnYesPressed() {
			// Reports true. Unlike the No path, this method does not pop the screen here.
			CustomDeckDeletedSignal.Dispatch(true);
		}

		private void Dismiss() {
			// This name matches the Name set by ShowDeleteTeamConfirmationCommand.
			ScreenLoader.PopScreenByName("DeleteConfirmScreen");
		}
	}
}
