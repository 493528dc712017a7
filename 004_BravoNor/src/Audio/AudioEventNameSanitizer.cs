using System.Text;

namespace BravoNor.Audio
{
    /// <summary>
    /// Sound event names hold only letters, digits and underscores: any other character of a
    /// generated name (spaces, dashes, brackets of object names) becomes an underscore.
    /// </summary>
    public static class AudioEventNameSanitizer
    {
        public static string Sanitize(string eventName)
        {
            var sanitized = new StringBuilder(eventName.Length);
            foreach (char c in eventName)
            {
                sanitized.Append(char.IsLetterOrDigit(c) || c == '_' ? c : '_');
            }
            return sanitized.ToString();
        }
    }
}
