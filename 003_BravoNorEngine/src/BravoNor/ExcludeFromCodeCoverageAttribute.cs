/*
 * Declares a marker attribute, with no members, that can be applied to any target.
 */
using System;

namespace BravoNor {
    [AttributeUsage(AttributeTargets.All)]
    public class ExcludeFromCodeCoverageAttribute : Attribute {}
}
