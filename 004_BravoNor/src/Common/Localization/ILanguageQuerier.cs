/*
 * Declares one method that returns the detected locale as a DetectedLocale.
 */
namespace BravoNor.Common.Localization
{
    public interface ILanguageQuerier
    {
        DetectedLocale GetDetectedLocale();
    }
}
