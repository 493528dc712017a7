using System.Collections.Generic;
using strange.extensions.command.impl;
using UnityEngine;

namespace IxlaRia
{
	/// <summary>
	/// Links the Google account the player is signed in to on the device to the identity; without
	/// one the login fails.
	/// </summary>
	public class GoogleSignInCommand : Command
	{
		[Inject]
		public StartedLoginToSecondaryAuthenticatorSignal StartedLoginSignal { get; set; }

		[Inject]
		public LoginToSecondaryAuthenticatorSuccessfulSignal LoginSuccessfulSignal { get; set; }

		[Inject]
		public LoginToSecondaryAuthenticatorFailedSignal LoginFailedSignal { get; set; }

		public override void Execute()
		{
			StartedLoginSignal.Dispatch(GlobalValues.AUTHENTICATOR_GOOGLE);
			if (!Social.localUser.authenticated)
			{
				IxlaRiaLog.LogWarning("GoogleSignInCommand: no Google account is signed in on this device.");
				LoginFailedSignal.Dispatch();
				return;
			}

			Dictionary<string, string> parameters = new Dictionary<string, string>
			{
				{ "userName", Social.localUser.userName }
			};
			NimbleBridge_GoogleConnectorService.GetComponent().Connect(parameters, GlobalValues.AUTHENTICATOR_GOOGLE, GlobalValues.AUTHENTICATOR_GOOGLE);
			LoginSuccessfulSignal.Dispatch();
		}
	}
}
