/*
 * Exception that carries only a message, passed straight to the base Exception.
 */
using System;

namespace BravoNor.Editor
{
    public class ViewMapException : Exception
    {
        public ViewMapException(string message) : base(message)
        {
        }
    }
}
