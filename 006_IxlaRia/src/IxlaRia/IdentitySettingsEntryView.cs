/*
 * Settings entry holding Facebook and Google Play login and logout controls, the player's name and
 * their picture. Awake creates four parameterless signals and binds each one to its button so
 * listeners can react to presses. Setup chooses which container is visible.
 * PopulatePlayerNameAndImage writes the name at once and starts a coroutine that downloads the
 * picture. OnDestroy clears the button listeners.
 */
using System.Collections;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;

namespace IxlaRia
{
	public class IdentitySettingsEntryView : View
	{
		/// <summary>
		/// Every method compares against these two values explicitly, so any other value would
		/// change nothing.
		/// </summary>
		public enum SECONDARY_AUTHENTICATOR_TYPE
		{
			FACEBOOK,
			GOOGLE_PLAY
		}

	    [SerializeField]
	    public GameObject FacebookLoginContainer;
	    [SerializeField]
	    public GameObject FacebookLogoutContainer;
	    [SerializeField]
	    public GameObject GooglePlayLoginContainer;
	    [SerializeField]
	    public GameObject GooglePlayLogoutContainer;

	    [SerializeField]
	    public Image FacebookPlayerImage;
	    [SerializeField]
	    public Image GooglePlayPlayerImage;

	    [SerializeField]
	    public Text FacebookPlayerName;
	    [SerializeField]
	    public Text GooglePlayPlayerName;

	    [SerializeField]
	    public Button FacebookLoginButton;
	    [SerializeField]
	    public Button FacebookLogoutButton;
	    [SerializeField]
	    public Button GooglePlayLoginButton;
	    [SerializeField]
	    public Button GooglePlayLogoutButton;

	    /// <summary>
	    /// Assigned in Awake and bound there to the matching button through
	    /// ViewUtils.BindSignalToButton.
	    /// </summary>
	    public Signal OnLoginFacebookButtonPressedSignal;
	    public Signal OnLogoutFacebookButtonPressedSignal;
	    public Signal OnLoginGooglePlayButtonPressedSignal;
	    public Signal OnLogoutGooglePlayButtonPressedSignal;

	    protected override void Awake()
		{
	        base.Awake();

			this.OnLoginFacebookButtonPressedSignal = new Signal ();
			this.OnLogoutFacebookButtonPressedSignal = new Signal ();
			this.OnLoginGooglePlayButtonPressedSignal = new Signal ();
			this.OnLogoutGooglePlayButtonPressedSignal = new Signal ();

			ViewUtils.BindSignalToButton (this.FacebookLoginButton, this.OnLoginFacebookButtonPressedSignal);
			ViewUtils.BindSignalToButton (this.FacebookLogoutButton, this.OnLogoutFacebookButtonPressedSignal);
			ViewUtils.BindSignalToButton (this.GooglePlayLoginButton, this.OnLoginGooglePlayButtonPressedSignal);
			ViewUtils.BindSignalToButton (this.GooglePlayLogoutButton, this.OnLogoutGooglePlayButtonPressedSignal);
		}

		/// <summary>
		/// Login and logout containers are always set opposite to each other. For example,
		/// Setup(FACEBOOK, true) hides FacebookLoginContainer and shows FacebookLogoutContainer,
		/// and leaves the Google Play containers as they were.
		/// </summary>
		public void Setup(SECONDARY_AUTHENTICATOR_TYPE authenticator, bool isLoggedIn)
		{
			if(authenticator == SECONDARY_AUTHENTICATOR_TYPE.FACEBOOK)
			{
				this.FacebookLoginContainer.SetActive (!isLoggedIn);
				this.FacebookLogoutContainer.SetActive (isLoggedIn);
			}
			else if(authenticator == SECONDARY_AUTHENTICATOR_TYPE.GOOGLE_PLAY)
			{
				this.GooglePlayLoginContainer.SetActive (!isLoggedIn);
				this.GooglePlayLogoutContainer.SetActive (isLoggedIn);
			}
		}

		/// <summary>
		/// The name is written right away, even when it is null or empty. The picture is fetched
		/// only for a non-empty URL, so an empty picURL keeps the current sprite.
		/// </summary>
		public void PopulatePlayerNameAndImage(SECONDARY_AUTHENTICATOR_TYPE authenticator, string name, string picURL)
		{
			if (authenticator == SECONDARY_AUTHENTICATOR_TYPE.FACEBOOK) 
			{
				this.FacebookPlayerName.text = name;
			} 
			else if (authenticator == SECONDARY_AUTHENTICATOR_TYPE.GOOGLE_PLAY) 
			{
				this.GooglePlayPlayerName.text = name;
			}

			if (!string.IsNullOrEmpty (picURL)) 
			{
				StartCoroutine (LoadPlayerPicFromWebOrCache (authenticator, picURL));
			}
		}

		/// <summary>
		/// Waits for the WWW download to finish. On any error it logs and stops without touching
		/// the sprite. LoadImage replaces the 50x50 placeholder size with the decoded image's own
		/// dimensions.
		/// </summary>
		private IEnumerator LoadPlayerPicFromWebOrCache(SECONDARY_AUTHENTICATOR_TYPE authenticator, string url)
		{
			WWW www = new WWW (url);
			yield return www;

			if (!string.IsNullOrEmpty (www.error)) {
				IxlaRiaLog.LogError ("=> Error in downloading the player picture: " + www.error);
				yield break;
			}

			Texture2D texture = new Texture2D(50, 50);
			texture.LoadImage(www.bytes);

			// The sprite covers the whole decoded texture with a centered pivot.
			Sprite sprite = Sprite.Create(texture, new Rect(0f,0f,texture.width,texture.height), new Vector2(.5f,.5f));

			if(authenticator == SECONDARY_AUTHENTICATOR_TYPE.FACEBOOK)
			{
				this.FacebookPlayerImage.sprite = sprite;
			}
			else if(authenticator == SECONDARY_AUTHENTICATOR_TYPE.GOOGLE_PLAY)
			{
				this.GooglePlayPlayerImage.sprite = sprite;
			}
		}

		public void SetVisibility(bool visible)
		{
			// if the game view is active and we want to hide it, we can close it by setting the active status to false
			if (gameObject.activeSelf && !visible) 
			{
				gameObject.SetActive (false);
			}
			// if it's inactive and we want to show it, set the active status to true to open it.
			else if(!gameObject.activeSelf && visible)
			{
				gameObject.SetActive (true);
			}
		}

		/// <summary>
		/// Clears all onClick listeners on the four buttons before the base teardown runs.
		/// </summary>
		protected override void OnDestroy()
		{
            FacebookLoginButton.onClick.RemoveAllListeners();
            FacebookLogoutButton.onClick.RemoveAllListeners();
            GooglePlayLoginButton.onClick.RemoveAllListeners();
            GooglePlayLogoutButton.onClick.RemoveAllListeners();
            base.OnDestroy();
		}
	}
}
