/*
 * Returns a corrected language code, taking no input.
 */
namespace BravoNor.Utilities
{
    public interface ILanguageCodeCorrector
    {
        string GetCorrectedLanguageCode();
    }
}
