// Stand-in for FullSerializer's fsBaseConverter: custom writing and reading of the types it accepts.
using System;

namespace FullSerializer
{
    public abstract class fsBaseConverter
    {
        /// <summary>
        /// The serializer this converter was added to.
        /// </summary>
        public fsSerializer Serializer;

        public abstract fsResult TrySerialize(object instance, out fsData serialized, Type storageType);

        public abstract fsResult TryDeserialize(fsData data, ref object instance, Type storageType);
    }
}
