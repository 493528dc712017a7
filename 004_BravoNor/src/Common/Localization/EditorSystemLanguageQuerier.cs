/*
 * Reads the current culture and splits it into a two-letter ISO language code and the part of the
 * culture name after the first hyphen.
 */
using System;
using System.Globalization;

namespace BravoNor.Common.Localization
{
    public class EditorSystemLanguageQuerier : ILanguageQuerier
    {
        public EditorSystemLanguageQuerier()
        {
        }

        public DetectedLocale GetDetectedLocale()
        {
            CultureInfo currentCultureInfo = CultureInfo.CurrentCulture;

            string languageCode = currentCultureInfo.TwoLetterISOLanguageName;
            // "en-US" gives "US". A name without a hyphen makes IndexOf return -1, so the start is
            // 0 and the whole name comes back.
            string countryCode = currentCultureInfo.Name.Substring(
                currentCultureInfo.Name.IndexOf("-", StringComparison.OrdinalIgnoreCase) + 1);

            return new DetectedLocale(languageCode, countryCode);
        }
    }
}
