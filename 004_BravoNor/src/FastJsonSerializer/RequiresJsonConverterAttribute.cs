/*
 * Marker attribute with no data, allowed only on classes and interfaces.
 */
using System;

namespace FastJsonSerializer
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public sealed class RequiresJsonConverterAttribute:
        Attribute
    {
    }
}
