/*
 * Editor-side NativePlatformBridge: the country code comes from the injected LocaleProvider, the
 * script code is always empty, and asking for the language code throws NotSupportedException.
 */
using BravoNor.Common;

namespace BravoNor.Application {
    public class EditorPlatformBridge : NativePlatformBridge {
        [Inject]
        public LocaleProvider LocaleProvider { private get; set; }

        public string GetRawCountryCode() {
            return LocaleProvider.GetCountryCode();
        }

        public string GetRawLanguageCode() {
            throw new System.NotSupportedException("Nothing should use this. Use LocaleProvider.GetCountryCode instead.");
        }

        public string GetRawLanguageScriptCode() {
            return string.Empty;
        }
    }
}
