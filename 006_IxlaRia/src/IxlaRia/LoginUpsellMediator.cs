/*
 * Connects the login upsell panel to friend and Facebook login signals. Its add-friend and login
 * buttons dispatch AddFriendSignal and LoginToFacebookSignal. Login success, login failure and
 * logout results set the panel's login status. The status is also read from
 * NimbleFacebookWrapper.isLoggedIn at register time and on every later enable.
 */
using System;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace IxlaRia
{
	public class LoginUpsellMediator : Mediator
	{
		[Inject]
		public LoginUpsellView View { get; set; }

		[Inject]
		public AddFriendSignal AddFriendSignal { get; set; }

		[Inject]
		public LoginToFacebookSignal LoginToFacebookSignal { get; set; }

		[Inject]
		public LoginToFacebookSignalSuccessful LoginToFacebookSignalSuccessful { get; set; }

		[Inject]
		public LoginToFacebookSignalFailed LoginToFacebookSignalFailed { get; set; }

		[Inject]
		public LogoutFromFacebookSignalSuccessful LogoutFromFacebookSignalSuccessful { get; set; }

		public override void OnRegister()
		{
			base.OnRegister();
			this.View.OnAddFriendClickedSignal.AddListener(new Action(this.OnAddFriendClicked));
			this.View.OnLoginFacebookClickedSignal.AddListener(new Action(this.OnLoginButtonClicked));
			this.LoginToFacebookSignalSuccessful.AddListener(new Action(this.OnLoginSuccess));
			this.LoginToFacebookSignalFailed.AddListener(new Action(this.OnLoginFailed));
			this.LogoutFromFacebookSignalSuccessful.AddListener(new Action(this.OnLoggedOut));
			View.SetFbLoginStatus(NimbleFacebookWrapper.isLoggedIn);
		}

		/// <summary>
		/// View stays null until injection, so an enable before that skips the refresh; OnRegister
		/// sets the status once View is available.
		/// </summary>
		private void OnEnable()
		{
			if (this.View == null)
			{
				return;
			}
			View.SetFbLoginStatus(NimbleFacebookWrapper.isLoggedIn);
		}

		private void OnAddFriendClicked()
		{
			this.AddFriendSignal.Dispatch();
		}

		private void OnLoginButtonClicked()
		{
			this.LoginToFacebookSignal.Dispatch();
		}

		private void OnLoginSuccess()
		{
			View.SetFbLoginStatus(true);
		}

		/// <summary>
		/// A failed login leaves the panel showing the logged-out state, the same as a logout.
		/// </summary>
		private void OnLoginFailed()
		{
			View.SetFbLoginStatus(false);
		}

		private void OnLoggedOut()
		{
			View.SetFbLoginStatus(false);
		}

		public override void OnRemove()
		{
			base.OnRemove();
			this.View.OnAddFriendClickedSignal.RemoveListener(new Action(this.OnAddFriendClicked));
			this.View.OnLoginFacebookClickedSignal.RemoveListener(new Action(this.OnLoginButtonClicked));
			this.LoginToFacebookSignalSuccessful.RemoveListener(new Action(this.OnLoginSuccess));
			this.LoginToFacebookSignalFailed.RemoveListener(new Action(this.OnLoginFailed));
			this.LogoutFromFacebookSignalSuccessful.RemoveListener(new Action(this.OnLoggedOut));
		}
	}
}
