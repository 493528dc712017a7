/*
 * Exception type that only passes its message to the base Exception.
 */
using System;

namespace BravoNor.Multiplayer.Networking
{
    public class MissingStateException : Exception
    {
        public MissingStateException(string message) : base(message)
        {
        }
    }
}
