/*
 * Supplies the editor's locale once injection is done. Init looks for a single
 * EditorSpecifiedLocale under the context view and falls back to en/us if it doesn't find exactly
 * one. It passes the pair through the injected sanitizer and builds a CultureInfo from the result.
 * The three getters only return values cached by Init, so they are meaningful only after the
 * PostConstruct step has run.
 */
using BravoNor.Common.Localization;
using UnityEngine;
using BravoNor.Engine;
using System.Globalization;
using strange.extensions.context.api;
using strange.extensions.injector.api;

namespace BravoNor.Common
{
    public class EditorLocaleProvider : LocaleProvider
    {
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject ContextView { private get; set; }

        [Inject]
        public ChannelLogger Logger { private get; set; }

        [Inject]
        public IDetectedLocaleSanitizer LocaleSanitizer { private get; set; }

        private CultureInfo CultureInformation;
        private DetectedLocale DetectedLocale;

        public EditorLocaleProvider()
        {
        }

        [PostConstruct]
        public void Init()
        {
            string overrideLanguageCode = "en";
            string overrideCountryCode = "us";

            // The true argument includes inactive children, so a disabled config object still
            // counts.
            EditorSpecifiedLocale[] editorSpecifiedLocale =
                ContextView.GetComponentsInChildren<EditorSpecifiedLocale>(true);

            // Zero configs and several configs both fall back to the en/us defaults.
            if (editorSpecifiedLocale.Length == 1)
            {
                overrideLanguageCode = editorSpecifiedLocale[0].LanguageCode;
                overrideCountryCode = editorSpecifiedLocale[0].CountryCode;
            }
            else
            {
                Logger.LogDebug("LOC", "No Editor specified locale config found. Using en_us");
            }

            DetectedLocale = new DetectedLocale(overrideLanguageCode, overrideCountryCode);
            // The sanitized locale replaces the raw one, so the getters and the culture report
            // sanitized values.
            DetectedLocale = LocaleSanitizer.GetSanitizedLocale(DetectedLocale);

            Logger.LogVerbose("LOC",
                $"Sanitized DetectedLocale is language {DetectedLocale.Language} and country {DetectedLocale.Country}");

            // For language en and country us the name is "en-us". The false argument turns off
            // user overrides of the culture's settings.
            CultureInformation = new CultureInfo(string.Format("{0}-{1}", DetectedLocale.Language, DetectedLocale.Country), false);

            Logger.LogDebug("LOC",
                "Sanitized Editor specified locale is: " + CultureInformation);
        }

        public string GetCountryCode()
        {
            return DetectedLocale.Country;
        }

        public string GetLanguageCode()
        {
            return DetectedLocale.Language;
        }

        public CultureInfo GetCultureInfo()
        {
            return CultureInformation;
        }
    }
}
