using System;

namespace BravoNor.AutomationServer
{
    /// <summary>
    /// Thrown when a request names a type that does not exist.
    /// </summary>
    public class TypeNotFoundException : Exception
    {
        public TypeNotFoundException(string typeName)
            : base("Type not found: " + typeName)
        {
        }
    }
}
