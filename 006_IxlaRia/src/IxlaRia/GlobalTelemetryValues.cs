namespace IxlaRia
{
	/// <summary>
	/// Names and values of the telemetry events the social screens send.
	/// </summary>
	public static class GlobalTelemetryValues
	{
		/// <summary>
		/// Event names for the start and end of a UI behaviour.
		/// </summary>
		public const string TELEMETRY_UIBEHAVIOR_START = "SOCIAL::UI_BEHAVIOR_START";
		public const string TELEMETRY_UIBEHAVIOR_COMPLETE = "SOCIAL::UI_BEHAVIOR_COMPLETE";
		/// <summary>
		/// These three are parameter keys. The Click, Submit and profile constants below are values
		/// for the type and subtype keys.
		/// </summary>
		public const string TELEMETRY_UIBEHAVIOR_ENTRY_SOURCE = "entrySource";
		public const string TELEMETRY_UIBEHAVIOR_TYPE = "type";
		public const string TELEMETRY_UIBEHAVIOR_SUBTYPE = "subtype";
		public const string TELEMETRY_TYPE_FOR_CLICK = "Click";
		public const string TELEMETRY_TYPE_FOR_SUBMIT = "Submit";
		public const string TELEMETRY_SUBTYPE_FOR_CURRENT_PROFILE_CHOSEN = "CurrentProfileChosen";
		public const string TELEMETRY_SUBTYPE_FOR_NEW_PROFILE_CHOSEN = "NewProfileChosen";
		/// <summary>
		/// Keys for the player's Facebook id and friends.
		/// </summary>
		public const string TELEMETRY_USER_FBID = "fbId";
		public const string TELEMETRY_USER_FB_FRIENDS = "fbFriends";
	}
}
