/*
 * Passes a press of an entry's accept button to the controller, which receives the IdentityData
 * copy held by that entry's view as the selected identity.
 */
using strange.extensions.mediation.impl;

namespace IxlaRia
{
	public class IdentityReconciliationEntryMediator : Mediator
	{
		[Inject]
		public IdentityReconciliationEntryView View { get; set; }

		[Inject]
		public IdentityReconciliationController Controller { get; set; }



		public override void OnRegister ()
		{
			base.OnRegister ();

			// This listener is removed again in OnRemove.
			View.OnAcceptIdentityButtonPressedSignal.AddListener (OnAcceptIdentityButtonClicked);
		}

		private void OnAcceptIdentityButtonClicked()
		{
			Controller.SetSelectedIdentity (View.IdentityData);
		}

		public override void OnRemove ()
		{
			View.OnAcceptIdentityButtonPressedSignal.RemoveListener (OnAcceptIdentityButtonClicked);

			base.OnRemove ();
		}
	}
}
