namespace IxlaRia
{
	/// <summary>
	/// Constants of the social features: the screens' prefab paths, authenticator names, limits,
	/// localization keys and the error reasons the SDK answers with.
	/// </summary>
	public static class GlobalValues
	{
		public const string ADD_FRIEND_PREFAB = "IxlaRia/AddFriend";
		public const string DELETE_FRIEND_PREFAB = "IxlaRia/RemoveFriend";
		public const string FRIEND_ENTRY_PREFAB = "IxlaRia/FriendEntry";
		public const string FRIENDS_MENU_PREFAB_PATH = "IxlaRia/FriendsMenu";
		public const string INVITATION_ENTRY_PREFAB = "IxlaRia/FriendInvitationEntry";
		public const string NAME_ENTRY_PREFAB = "IxlaRia/NameEntry";
		public const string NETWORK_NOT_AVAILABLE_PREFAB = "IxlaRia/NetworkNotAvailable";
		public const string NOT_CONNECTED_PREFAB = "IxlaRia/NotConnected";
		public const string SOCIAL_BUTTON_PREFAB = "IxlaRia/SocialButton";
		public const string TOASTERVIEW_PREFAB = "IxlaRia/ToasterView";
		public const string CHALLENGE_MENU_PREFAB = "IxlaRia/ChallengeMenu";
		public const string PLAYER_CHAT_PREFAB = "IxlaRia/PlayerChat";
		public const string IDENTITY_RECONCILIATION_MENU_PREFAB_PATH = "IxlaRia/IdentityReconciliationMenu";
		public const string IDENTITY_RECONCILIATION_LIST_ITEM_PREFAB_PATH = "IxlaRia/IdentityReconciliationEntry";
		public const string IDENTITY_RECONCILIATION_CONFIRMATION_MENU_PREFAB_PATH = "IxlaRia/IdentityReconciliationConfirmationMenu";
		public const string IDENTITY_SETTINGS_MENU_PREFAB_PATH = "IxlaRia/IdentitySettingsMenu";
		public const string IDENTITY_SETTINGS_LIST_ITEM_PREFAB_PATH = "IxlaRia/IdentitySettingsEntry";

		public const string AUTHENTICATOR_GOOGLE = "AUTHENTICATOR_GOOGLE";
		public const string AUTHENTICATOR_IOS_GAME_CENTER = "AUTHENTICATOR_GAMECENTER";

		/// <summary>
		/// A profile that has collected no cards is a new one.
		/// </summary>
		public const int CARDS_COLLECTED_FOR_A_NEW_PROFILE = 0;

		public const string Challenge_AutoDeclineToast = "Challenge_AutoDeclineToast";
		public const string Challenge_IncomingToast = "Challenge_IncomingToast";
		public const string PROFILE = "PROFILE";

		/// <summary>
		/// The SDK gives a new persona a display name of this length; a name the player picks is
		/// shorter.
		/// </summary>
		public const int LENGTH_OF_DISPLAY_NAME_SET_BY_NIMBLE_BY_DEFAULT = 16;
		public const int MaxFriendsAllowed = 100;
		public const float MAXIMUM_TIME_TO_WAIT_BEFORE_ASSUMING_NETWORK_IS_DEAD = 10.0f;

		public const string NIMBLE_ERROR_REASON_INVITEE_ALREADY_FRIEND = "INVITEE_ALREADY_FRIEND";
		public const string NIMBLE_ERROR_REASON_INVITEE_IS_INVITER = "INVITEE_IS_INVITER";
	}
}
