namespace IxlaRia
{
	/// <summary>
	/// Localization keys of the standard presence states.
	/// </summary>
	public class UserPresenceStandardLocalizationKeys
	{
		public static readonly string Online = "Presence_Online";
		public static readonly string Offline = "Presence_Offline";
		public static readonly string Busy = "Presence_Busy";
		public static readonly string Unknown = "Presence_Unknown";
	}
}
