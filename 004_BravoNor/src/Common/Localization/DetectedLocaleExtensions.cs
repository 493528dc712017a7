/*
 * Joins a DetectedLocale's language and country with a hyphen, so en and us give en-us. It then
 * builds a CultureInfo from that code with user overrides turned off.
 */
using System.Globalization;

namespace BravoNor.Common.Localization
{
    public static class DetectedLocaleExtensions
    {
        public static CultureInfo ToCultureInfo(this DetectedLocale locale)
        {
            var cultureCode = GetCultureCode(locale);
            return new CultureInfo(cultureCode, false);
        }

        public static string GetCultureCode(this DetectedLocale locale)
        {
            var cultureCode = locale.Language + "-" + locale.Country;
            return cultureCode;
        }
    }
}
