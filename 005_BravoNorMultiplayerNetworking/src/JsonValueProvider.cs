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
        /// Missing keys and null values return default(T); a JSON number (long or double) is
        /// converted to the numeric T asked for; a present value of another type throws on the cast.
        /// </summary>
        public T GetValue<T>(string key)
        {
            T value = default(T);
            object objectValue;
            JsonData.TryGetValue(key, out objectValue);
            if (objectValue != null)
            {
                if ((objectValue is long || objectValue is double) && !(objectValue is T) && typeof(T).IsPrimitive)
                {
                    return (T) System.Convert.ChangeType(objectValue, typeof(T));
                }
                return (T) objectValue;
            }
            return value;
        }
    }
}
