/*
 * Turns JSON into objects that fill themselves. Each entry point makes a new instance and calls
 * its Deserialize. The string overloads wrap the text in a JsonTextReader, and both readers are
 * disposed when reading ends.
 */
namespace FastJsonSerializer
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.IO;

    public static class FastJsonDeserializer
    {
        public static T Deserialize<T>(JsonReader reader, JsonConverters converters = null) where T : IFastJsonDeserializable, new()
        {
            // A value type has a non-null default and is used as is, while a reference type's
            // default is null, so Activator creates an instance.
            T local2 = (default(T) != null) ? default(T) : Activator.CreateInstance<T>();
            T local3 = local2;
            local3.Deserialize(reader, converters);
            return local3;
        }

        public static T Deserialize<T>(string json, JsonConverters converters = null) where T : IFastJsonDeserializable, new()
        {
            using (StringReader reader = new StringReader(json))
            {
                using (JsonTextReader reader2 = new JsonTextReader(reader))
                {
                    return Deserialize<T>(reader2, converters);
                }
            }
        }

        public static List<T> DeserializeList<T>(string json, JsonConverters converters = null, IEnumerable<T> existingValue = null) where T : IFastJsonDeserializable, new()
        {
            using (StringReader reader = new StringReader(json))
            {
                using (JsonTextReader reader2 = new JsonTextReader(reader))
                {
                    return ReaderUtil.PopulateList<T>(reader2, converters, existingValue);
                }
            }
        }
    }
}
