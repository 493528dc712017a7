/*
 * Connects the confirmation dialog to the shared controller. Confirming loads the selected
 * profile, and cancelling or the close button returns to the reconciliation screen. Each path
 * calls the controller first and then closes the dialog.
 */
using UnityEngine;

namespace IxlaRia
{
	public class IdentityReconciliationConfirmationMenuMediator : ScreenMediator
	{
		[Inject]
		public IdentityReconciliationConfirmationMenuView View { get; set; }

		[Inject]
		public IdentityReconciliationController Controller { get; set; }



		public override void OnRegister ()
		{
			
			base.OnRegister ();

			// Both listeners are removed again in OnRemove, so the two methods must stay in step.
			View.OnConfirmButtonPressedSignal.AddListener (OnConfirmButtonClicked);
			View.OnCancelButtonPressedSignal.AddListener (OnCancelButtonClicked);
		}

		private void OnConfirmButtonClicked()
		{
			Controller.LoadSelectedProfile ();

			View.Close ();
		}

		private void OnCancelButtonClicked()
		{
			Controller.GoBackToIdentityReconciliationScreen ();

			View.Close ();
		}

		#region ScreenMediator implementation

		protected override void OnCloseButtonClicked ()
		{
			Controller.GoBackToIdentityReconciliationScreen ();

			base.OnCloseButtonClicked ();
		}
		#endregion

		public override void OnRemove ()
		{
			View.OnConfirmButtonPressedSignal.RemoveListener (OnConfirmButtonClicked);
			View.OnCancelButtonPressedSignal.RemoveListener (OnCancelButtonClicked);

			base.OnRemove ();
		}

	}
}
