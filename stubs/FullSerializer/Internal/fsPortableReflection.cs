// Stand-in for FullSerializer's fsPortableReflection: type lookups that work the same on every platform.
using System;

namespace FullSerializer.Internal
{
    public static class fsPortableReflection
    {
        /// <summary>
        /// On this runtime a Type already carries its own reflection data, so it is its own answer.
        /// </summary>
        public static Type Resolve(Type type)
        {
            return type;
        }
    }
}
