/*
 * Builds a DetectedLocale from the raw codes the native platform bridge reports, and logs the
 * result. When a script code exists it is added to the language code. Both dependencies are
 * injected, so GetDetectedLocale works only after injection.
 */
using UnityEngine;
using strange.extensions.injector.api;
using BravoNor.Application;
using BravoNor;
using BravoNor.Engine;

namespace BravoNor.Common.Localization
{
	public class SystemLanguageQuerier : ILanguageQuerier
	{
		[Inject]
		public ChannelLogger ChannelLogger { set; protected get; }

		[Inject]
		public NativePlatformBridge NativePlatformBridge { set; protected get; }

		public SystemLanguageQuerier()
		{
		}

		public DetectedLocale GetDetectedLocale()
		{
			string rawLanguageScriptCode = NativePlatformBridge.GetRawLanguageScriptCode();
			string rawLanguageCode = NativePlatformBridge.GetRawLanguageCode();
			// Example: language "zh" with script "Hant" gives "zh-Hant". A null or empty script
			// leaves the language code as it is.
			if(!string.IsNullOrEmpty(rawLanguageScriptCode)) {
				rawLanguageCode = "" + rawLanguageCode + "-" + rawLanguageScriptCode;
			}
			string rawCountryCode = NativePlatformBridge.GetRawCountryCode();
			ChannelLogger.LogVerbose("LOC", string.Format("Detected locale: language is {0} and country is {1}.", 
				rawLanguageCode, rawCountryCode));
			return new DetectedLocale(rawLanguageCode, rawCountryCode);
		}
	}
}
