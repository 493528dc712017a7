/*
 * Holds shared tracking constants and a helper that reduces the current platform string to one of
 * three values.
 */
namespace BravoNor.Common
{
	/// <summary>
	/// Common constants shared in all of our Tracking classes
	/// </summary>
	public class TrackingConstants
	{
		public const string PRODUCT = "PlantsVsZombiesHeroes";

		public const string PLATFORM_STRING_IOS = "iOS";
		public const string PLATFORM_STRING_ANDROID = "Android";
		public const string PLATFORM_STRING_OTHER = "Other";

		public TrackingConstants()
		{
		}

		/// <summary>
		/// Creates a new platform provider on each call. Any string other than exactly "Android" or
		/// "iOS" (case-sensitive) is reported as "Other".
		/// </summary>
		public virtual string GetPlatformString()
		{
            string platformString = PlatformProviderFactory.CreatePlatformProvider().GetCurrentPlatformString();
			if (platformString != PLATFORM_STRING_ANDROID && platformString != PLATFORM_STRING_IOS)
			{
				platformString = PLATFORM_STRING_OTHER;
			}
			return platformString;
		}
	}
}
