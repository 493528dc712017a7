/*
 * Mediator that relays the button view's press to NavigateToScreenSignal along with the view's
 * Destination, listening only between OnRegister and OnRemove.
 */
using strange.extensions.mediation.impl;
using BravoNor.Application;

namespace BravoNor.Common
{
	public class NavigationButtonViewMediator : Mediator
	{
		#region Injected Services
		[Inject]
		public NavigationButtonView View { private get; set; }

		[Inject]
		public NavigateToScreenSignal NavigateToScreenSignal { private get; set; }
		#endregion // Injected Services

		public override void OnRegister()
		{
			View.PressedSignal.AddListener( HandleButtonPressed );
		}

		public override void OnRemove()
		{
			View.PressedSignal.RemoveListener( HandleButtonPressed );
		}

		private void HandleButtonPressed()
		{
			// Destination is read at press time, so changes made to the view after registration
			// take effect.
			NavigateToScreenSignal.Dispatch( View.Destination );
		}
	}
}
