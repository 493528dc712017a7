/*
 * Forwards Facebook login, logout, friend and user info requests and token reads to the
 * NimbleBridge_Facebook2 component, and connection calls to NimbleBridge_FacebookConnectorService.
 * Both components are fetched once in the constructor. The constructor also registers the caller's
 * state-changed callback and keeps the listener it returns. State is read through
 * NimbleNexusUtilities rather than straight from the component.
 */
using System.Collections.Generic;

// imports
using strange.extensions.mediation.impl;

namespace IxlaRia
{
	public class NimbleFacebookWrapper : NimbleFacebook
	{
		public static bool isLoggedIn = false;
		private readonly NimbleBridge_Facebook2 WrappedFacebookService;
		private readonly NimbleBridge_FacebookConnectorService WrappedFacebookConnectorService;

		private NimbleBridge_Facebook2.StateChangedListener fbConnectionStateChangedListener;

		public NimbleFacebookWrapper(NimbleBridge_Facebook2.StateChangedCallback fbStateChangedCallback)
		{
			WrappedFacebookService = NimbleBridge_Facebook2.GetComponent();
			WrappedFacebookConnectorService = NimbleBridge_FacebookConnectorService.GetComponent();
			fbConnectionStateChangedListener = WrappedFacebookService.AddStateChangedListener(fbStateChangedCallback);
		}

		public void Login(string[] permissions, NimbleBridge_Facebook2.RequestCallback requestCallback)
		{
			WrappedFacebookService.Login(permissions, requestCallback);
		}

		public void Logout()
		{
			WrappedFacebookService.Logout();
		}

		public void RequestFriendsInfo(Dictionary<string, string> dict, NimbleBridge_Facebook2.RequestCallback requestCallback)
		{
			WrappedFacebookService.RequestFriends(dict, requestCallback);
		}

		public void RequestUserInfo(Dictionary<string, string> dict, NimbleBridge_Facebook2.RequestCallback requestCallback)
		{
			WrappedFacebookService.RequestUserInfo(dict, requestCallback);
		}

		/// <summary>
		/// The token is passed through unchanged. GetAccessToken returns the one currently held by
		/// the Facebook component.
		/// </summary>
		public void ConnectToFB(string accessToken)
		{
			WrappedFacebookConnectorService.Connect(accessToken);
		}

		public string GetAccessToken()
		{
			return WrappedFacebookService.GetAccessToken();
		}

		public NimbleBridge_Facebook2.State GetState()
		{
			return NimbleNexusUtilities.GetState(WrappedFacebookService);
		}
	}
}
