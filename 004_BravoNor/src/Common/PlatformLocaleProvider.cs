/*
 * Supplies locale data from the platform. After injection, Init reads the detected locale,
 * sanitizes it and builds a CultureInfo from it, falling back to en-US when the culture code is
 * rejected. The getters return the stored values, and the country code passes through one more
 * sanitizer.
 */
using System;
using System.Globalization;
using BravoNor.Common.Localization;
using BravoNor.Engine;

namespace BravoNor.Common
{
    public class PlatformLocaleProvider : LocaleProvider
    {
        [Inject]
        public ILanguageQuerier LanguageQuerier { private get; set; }

        [Inject]
        public IDetectedLocaleSanitizer LocaleSanitizer { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        private DetectedLocale Locale;
        private CultureInfo CultureInfo;

        [PostConstruct]
        public void Init()
        {
            ChannelLogger.LogVerbose("LOC", $"[{nameof(PlatformLocaleProvider)}] Init");
            SetValues();
        }

        void SetDefaultValues()
        {
            SetValues(DetectedLocale.EnglishUnitedStatesLocale);
        }

        /// <summary>
        /// Locale is assigned before the conversion. If ToCultureInfo throws ArgumentException,
        /// both Locale and CultureInfo are replaced by the US English default, so the two stay
        /// consistent.
        /// </summary>
        void SetValues(DetectedLocale locale)
        {
            Locale = locale;
            try
            {
                ChannelLogger.LogDebug("LOC", "Creating CultureInfo from detected locale code: " + locale.GetCultureCode());
                CultureInfo = Locale.ToCultureInfo();
            }
            catch (ArgumentException)
            {
                ChannelLogger.LogWarning("LOC", string.Format("Invalid culture code specified: {0}. Reverting to en-US", locale.GetCultureCode()));
                SetDefaultValues();
            }
        }

        void SetValues()
        {
            var locale = LocaleSanitizer.GetSanitizedLocale(LanguageQuerier.GetDetectedLocale());
            SetValues(locale);
        }

        /// <summary>
        /// The stored country is sanitized on every call rather than once at initialization.
        /// </summary>
        public string GetCountryCode()
        {
            return CountryCodeSanitizer.SanitizeCountryCode(Locale.Country);
        }

        public string GetLanguageCode()
        {
            return Locale.Language;
        }

        public CultureInfo GetCultureInfo()
        {
            return CultureInfo;
        }
    }
}
