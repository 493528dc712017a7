/*
 * Implements the native platform bridge by returning an empty string for country, language and
 * script code.
 */
using ProtoBuf;

namespace BravoNor.Application
{
	public class IOSPlatformBridge : NativePlatformBridge
	{
		public string GetRawCountryCode()
		{
			return string.Empty;
		}

		public string GetRawLanguageCode()
		{
			return string.Empty;
		}

		public string GetRawLanguageScriptCode()
		{
			return string.Empty;
		}
	}
}
