/*
 * Moves from the identity list to the confirmation step. A load-profile press asks the controller
 * to show the confirmation dialog and then closes this screen.
 */
using strange.extensions.signal.impl;
using UnityEngine;

namespace IxlaRia
{
	public class IdentityReconciliationMenuMediator : ScreenMediator
	{
		[Inject]
		public IdentityReconciliationMenuView View { get; set; }

		[Inject]
		public IdentityReconciliationController Controller { get; set; }



		public override void OnRegister ()
		{
			
			base.OnRegister ();

			View.OnLoadProfileButtonPressedSignal.AddListener (OnLoadProfileButtonClicked);
		}

		private void OnLoadProfileButtonClicked()
		{
			Controller.DisplayConfirmationDialog ();

			View.Close ();
		}

		public override void OnRemove ()
		{
			// Unsubscribes the handler that was added in OnRegister.
			View.OnLoadProfileButtonPressedSignal.RemoveListener (OnLoadProfileButtonClicked);

			base.OnRemove ();
		}

	}
}
