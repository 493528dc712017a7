/*
 * Mediator that ties the show and hide spinner signals to the view: show activates the view's root
 * object and hide deactivates it. Listeners are added in OnRegister and removed in OnRemove, so
 * signals dispatched outside that window do not reach this view.
 */
using strange.extensions.mediation.impl;
using BravoNor.NetworkRequest;

namespace BravoNor.Common
{
	public class NetworkRequestSpinnerMediator : Mediator
	{
		#region Injected Services
		[Inject]
		public NetworkRequestSpinnerView View { private get; set; }

		[Inject]
		public ShowNetworkRequestSpinnerSignal ShowSignal { private get; set; }

		[Inject]
		public HideNetworkRequestSpinnerSignal HideSignal { private get; set; }
		#endregion // Injected Services

		public override void OnRegister()
		{
			ShowSignal.AddListener( ShowSpinner );
			HideSignal.AddListener( HideListener );
		}

		public override void OnRemove()
		{
			ShowSignal.RemoveListener( ShowSpinner );
			HideSignal.RemoveListener( HideListener );
		}

		private void HideListener()
		{
			View.Hide();
		}

		private void ShowSpinner()
		{
			View.Show();
		}
	}
}
