/*
 * Mediator for the identity settings screen. It injects its view and IdentitySettingsController
 * but adds nothing beyond the ScreenMediator base.
 */
using strange.extensions.mediation.impl;

namespace IxlaRia
{
	public class IdentitySettingsMenuMediator : ScreenMediator
	{
		[Inject]
		public IdentitySettingsMenuView View { get; set; }
		[Inject]
		public IdentitySettingsController Controller { get; set; }

		public override void OnRegister()
		{
			base.OnRegister();
		}

		public override void OnRemove()
		{
			base.OnRemove();
		}
	}
}
