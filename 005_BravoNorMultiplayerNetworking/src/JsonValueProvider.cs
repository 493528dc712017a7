using System.Collections.Generic;

namespace BravoNor.Multiplayer.Networking
{
    public struct JsonValueProvider
    {
        private readonly IDictionary<string, object> JsonData;

        public JsonValueProvider(IDictionary<string, object> jsonData)
        {
            JsonData = jsonData;
        }

        /// <summary>
        /// Missing keys and null values return default(T); a present value of another type throws
        /// on the cast.
        /// </summary>
        public T GetValue<T>(string key)
        {
            T value = default(T);
            object objectValue;
            JsonData.TryGetValue(key, out objectValue);
            if (objectValue != null)
            {
                return (T) objectValue;
            }
            return value;
        }
    }
}
