namespace FastJsonSerializer
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using Newtonsoft.Json;

    /// <summary>
    /// Helpers for the hand-written JSON readers of IFastJsonDeserializable objects. Each reader
    /// expects the JSON reader on the first token of the value it reads and leaves it on the
    /// value's last token.
    /// </summary>
    public static class ReaderUtil
    {
        public static void EnsureToken(JsonToken expected, JsonReader reader)
        {
            if (reader.TokenType != expected)
            {
                throw new JsonSerializationException(
                    string.Format("Expected token {0} but found {1}. {2}", expected, reader.TokenType, GetPositionInSource(reader)));
            }
        }

        public static string GetPositionInSource(JsonReader reader)
        {
            IJsonLineInfo lineInfo = reader as IJsonLineInfo;
            if (lineInfo == null || !lineInfo.HasLineInfo())
            {
                return string.Format("Path '{0}'.", reader.Path);
            }
            return string.Format("Path '{0}', line {1}, position {2}.", reader.Path, lineInfo.LineNumber, lineInfo.LinePosition);
        }

        public static string ReadString(JsonReader reader, JsonConverters converters = null)
        {
            switch (reader.TokenType)
            {
                case JsonToken.Null:
                case JsonToken.Undefined:
                    return null;
                case JsonToken.String:
                    return (string)reader.Value;
                case JsonToken.Integer:
                case JsonToken.Float:
                case JsonToken.Boolean:
                case JsonToken.Date:
                    // The invariant culture keeps the text the same on every device: 1.5 stays
                    // "1.5" and a boolean true gives "True".
                    return Convert.ToString(reader.Value, CultureInfo.InvariantCulture);
                default:
                    throw new JsonSerializationException(
                        string.Format("Unexpected token when reading a string: {0}. {1}", reader.TokenType, GetPositionInSource(reader)));
            }
        }

        /// <summary>
        /// Reads a JSON array of T. The items are added to existingValue when it is a list,
        /// otherwise to a new list that starts with existingValue's items. A JSON null gives null.
        /// </summary>
        public static List<T> PopulateList<T>(JsonReader reader, JsonConverters converters = null, IEnumerable<T> existingValue = null)
            where T : IFastJsonDeserializable, new()
        {
            // A reader that has not started sits on None, and one Read moves it to the first
            // token.
            if (reader.TokenType == JsonToken.None)
            {
                reader.Read();
            }
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }
            EnsureToken(JsonToken.StartArray, reader);

            // A List passed as existingValue is filled in place and returned, so the caller sees
            // the new items in it.
            List<T> list = existingValue as List<T> ?? (existingValue != null ? new List<T>(existingValue) : new List<T>());
            while (reader.Read())
            {
                switch (reader.TokenType)
                {
                    case JsonToken.EndArray:
                        return list;
                    case JsonToken.Comment:
                        break;
                    case JsonToken.Null:
                        // A JSON null element keeps its slot as default(T), so indexes match the
                        // array.
                        list.Add(default(T));
                        break;
                    default:
                        T item = new T();
                        // Deserialize must leave the reader on the item's last token, or the next
                        // Read lands inside the item.
                        item.Deserialize(reader, converters);
                        list.Add(item);
                        break;
                }
            }
            throw new JsonSerializationException("Unexpected end when deserializing array.");
        }

        /// <summary>
        /// Reads a JSON object whose property names are the keys and whose values are V objects.
        /// A JSON null gives null.
        /// </summary>
        public static Dictionary<string, V> ReadDictionary<V>(JsonReader reader, JsonConverters converters = null)
            where V : IFastJsonDeserializable, new()
        {
            if (reader.TokenType == JsonToken.None)
            {
                reader.Read();
            }
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }
            EnsureToken(JsonToken.StartObject, reader);

            Dictionary<string, V> dictionary = new Dictionary<string, V>();
            while (reader.Read())
            {
                switch (reader.TokenType)
                {
                    case JsonToken.PropertyName:
                        // A repeated key overwrites the earlier value, so the last one wins.
                        string key = (string)reader.Value;
                        // Steps onto the value so that Deserialize starts on its first token.
                        reader.Read();
                        if (reader.TokenType == JsonToken.Null)
                        {
                            dictionary[key] = default(V);
                        }
                        else
                        {
                            V value = new V();
                            value.Deserialize(reader, converters);
                            dictionary[key] = value;
                        }
                        break;
                    case JsonToken.EndObject:
                        return dictionary;
                    case JsonToken.Comment:
                        break;
                    default:
                        throw new JsonSerializationException(
                            string.Format("Unexpected token when deserializing dictionary: {0}. {1}", reader.TokenType, GetPositionInSource(reader)));
                }
            }
            throw new JsonSerializationException("Unexpected end when deserializing dictionary.");
        }
    }
}
