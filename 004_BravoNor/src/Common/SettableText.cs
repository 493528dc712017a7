/*
 * Declares a single method that replaces an element's text with a given string.
 */
namespace BravoNor.Common
{
    public interface SettableText
    {
        void SetText(string text);
    }
}
