/*
 * Declares mapping a detected locale to a sanitized DetectedLocale.
 */
namespace BravoNor.Common.Localization
{
    public interface IDetectedLocaleSanitizer
    {
        DetectedLocale GetSanitizedLocale(DetectedLocale sourceLocale);
    }
}
