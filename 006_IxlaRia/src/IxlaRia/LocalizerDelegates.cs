using System;

namespace IxlaRia
{
    /// <summary>
    /// How the app localizes: whether a key has a text, the text of a key, and a date in a format.
    /// A delegate left unset is null.
    /// </summary>
    public struct LocalizerDelegates
    {
        public Func<string, bool> hasLocalization;
        public Func<string, string> getLocalizedString;
        public Func<DateTime, string, string> getLocalizedDate;
    }
}
