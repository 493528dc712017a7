using System;

namespace BravoNor
{
    /// <summary>
    /// Marks a method whose time is worth measuring when the app is profiled.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor, AllowMultiple = false)]
    public sealed class ProfiledAttribute : Attribute
    {
    }
}
