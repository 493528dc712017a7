/*
 * Returns the fixed language code, country code and culture given at construction. A shared static
 * en/us instance is available through GetEnUsLocaleProvider.
 */
using strange.extensions.injector.api;
using System.Globalization;

namespace BravoNor.Common
{
    public class HardCodedLocaleProvider : LocaleProvider
    {
        private readonly string LanguageCode;
        private readonly string CountryCode;

        private readonly CultureInfo CultureInformation;

        /// <summary>
        /// Created once when the class is initialized; every call to GetEnUsLocaleProvider returns
        /// this same object.
        /// </summary>
        private static readonly LocaleProvider EnUsLocaleProvider =
            new HardCodedLocaleProvider("en", "us", new CultureInfo("en-US", false));

        /// <summary>
        /// This overload sets no culture, so GetCultureInfo returns null for instances built with
        /// it.
        /// </summary>
        public HardCodedLocaleProvider(string languageCode, string countryCode)
        {
            LanguageCode = languageCode;
            CountryCode = countryCode;
        }

        public HardCodedLocaleProvider(string languageCode, string countryCode, CultureInfo cultureInfo)
        {
            LanguageCode = languageCode;
            CountryCode = countryCode;
            CultureInformation = cultureInfo;
        }

        /// <summary>
        /// Returns a hard coded en_US LocaleProvider.
        /// </summary>
        public static LocaleProvider GetEnUsLocaleProvider()
        {
            return EnUsLocaleProvider;
        }

        public string GetCountryCode()
        {
            return CountryCode;
        }

        public string GetLanguageCode()
        {
            return LanguageCode;
        }

        /// <summary>
        /// Returns the culture exactly as passed in; nothing is derived from the two codes.
        /// </summary>
        public CultureInfo GetCultureInfo()
        {
            return CultureInformation;
        }
    }
}
