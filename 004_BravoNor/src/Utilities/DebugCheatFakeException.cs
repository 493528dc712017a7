/*
 * Exception type carrying only a message, thrown by the custom-exception debug entry.
 */
using System;

namespace BravoNor.Utilities
{
    public class DebugCheatFakeException : Exception
    {
        public DebugCheatFakeException(string message)
            :base(message)
        { }
    }
}
