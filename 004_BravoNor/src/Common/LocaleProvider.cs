using System.Globalization;

namespace BravoNor.Common
{
    /// <summary>
    /// The player's language and country, and the culture used to format text.
    /// </summary>
    public interface LocaleProvider
    {
        string GetLanguageCode();

        string GetCountryCode();

        CultureInfo GetCultureInfo();
    }
}
