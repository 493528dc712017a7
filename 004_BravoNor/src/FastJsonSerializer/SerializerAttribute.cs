/*
 * Attribute for classes, interfaces, fields and properties that carries a single signature string,
 * given once to the constructor.
 */
using System;

namespace FastJsonSerializer
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Field |
        AttributeTargets.Property)]
    public sealed class SerializerAttribute:
        Attribute
    {
        public SerializerAttribute(string signature)
        {
            Signature = signature;
        }

        public string Signature
        {
            get;
            // The private setter leaves the signature fixed after construction.
            private set;
        }
    }
}
