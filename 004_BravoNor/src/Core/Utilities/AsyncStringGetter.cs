using System;

namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// Fetches a string; the callback gets whether it succeeded and the string.
    /// </summary>
    public interface AsyncStringGetter
    {
        void GetString(Action<bool, string> onCompletion);
    }
}
