/*
 * Screen that asks the player to log in through a Facebook button or to add friends, raising both
 * clicks as signals. Its logged-in, no-friends and COPPA states are passed to the screen's
 * Animator as bool parameters, and each setter does nothing when no Animator is set. Once the
 * close animation has finished, the screen destroys its whole GameObject.
 */
namespace IxlaRia
{
	using UnityEngine;
	using UnityEngine.UI;
	using strange.extensions.signal.impl;

	public class LoginUpsellView: ScreenView
	{
		/// <summary>
		/// These strings must match the Animator's parameter names exactly; SetBool with an unknown
		/// name leaves every parameter unchanged.
		/// </summary>
		private readonly string LOGGED_IN_PARAMETER = "loggedIn";
		private readonly string NO_FRIENDS_PARAMETER = "noFriends";
        private readonly string COPPA_COMPLIANT = "coppaCompliant";

		[SerializeField]
		public Button LoginFacebookButton;

		[SerializeField]
        public Button AddFriendsButton;

        /// <summary>
        /// Created when the field is initialized, so the signals already exist when Awake binds
        /// them to the buttons.
        /// </summary>
        public Signal OnLoginFacebookClickedSignal = new Signal ();
        public Signal OnAddFriendClickedSignal = new Signal ();

		protected override void Awake()
		{
			base.Awake();
			ViewUtils.BindSignalToButton(this.LoginFacebookButton, this.OnLoginFacebookClickedSignal);
            ViewUtils.BindSignalToButton(this.AddFriendsButton, this.OnAddFriendClickedSignal);
		}

		public void SetNoFriends(bool hasNoFriends)
		{
			if(null != this.Animator)
			{
				this.Animator.SetBool(NO_FRIENDS_PARAMETER, hasNoFriends);
			}
		}

        public void SetCoppaStatus(bool isCoppaCompliant)
        {
            if (null != this.Animator)
            {
                this.Animator.SetBool(COPPA_COMPLIANT, isCoppaCompliant);
            }
        }

		public void SetFbLoginStatus(bool loggedIn)
		{
			if(null != this.Animator)
			{
				this.Animator.SetBool(LOGGED_IN_PARAMETER, loggedIn);
			}
		}

		/// <summary>
		/// Call after window-close animation has completed.  This destroys the screen.
		/// </summary>
		protected override void OnCloseDone()
		{
			GameObject.Destroy(this.gameObject);
		}

		protected override void OnDestroy()
		{
			LoginFacebookButton.onClick.RemoveAllListeners();
            AddFriendsButton.onClick.RemoveAllListeners();

			base.OnDestroy();
		}
	}
}
