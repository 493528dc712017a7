// Stand-in for MiniJSON's Json class: JSON text to and from plain .NET values (objects as Dictionary<string, object>,
// arrays as List<object>, whole numbers as long, other numbers as double, strings, bools, null). The reading and
// writing of JSON text is done by Newtonsoft.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Numerics;
using Newtonsoft.Json;

namespace MiniJSON
{
    public static class Json
    {
        /// <summary>The value of the JSON text; null for null, empty or malformed text.</summary>
        public static object Deserialize(string json)
        {
            if (json == null)
            {
                return null;
            }
            try
            {
                using (var reader = new JsonTextReader(new StringReader(json)))
                {
                    reader.DateParseHandling = DateParseHandling.None;
                    reader.FloatParseHandling = FloatParseHandling.Double;
                    return reader.Read() ? ReadValue(reader) : null;
                }
            }
            catch (JsonException)
            {
                return null;
            }
        }

        private static object ReadValue(JsonTextReader reader)
        {
            switch (reader.TokenType)
            {
                case JsonToken.StartObject:
                    var obj = new Dictionary<string, object>();
                    while (Next(reader) != JsonToken.EndObject)
                    {
                        string key = (string)reader.Value;
                        Next(reader);
                        // A repeated key keeps the last value.
                        obj[key] = ReadValue(reader);
                    }
                    return obj;
                case JsonToken.StartArray:
                    var array = new List<object>();
                    while (Next(reader) != JsonToken.EndArray)
                    {
                        array.Add(ReadValue(reader));
                    }
                    return array;
                case JsonToken.Integer:
                    // Whole numbers too big for a long come back as double.
                    if (reader.Value is BigInteger big)
                    {
                        return (double)big;
                    }
                    return Convert.ToInt64(reader.Value, CultureInfo.InvariantCulture);
                case JsonToken.Float:
                case JsonToken.String:
                case JsonToken.Boolean:
                case JsonToken.Null:
                    return reader.Value;
                default:
                    throw new JsonReaderException("Unexpected JSON token " + reader.TokenType);
            }
        }

        private static JsonToken Next(JsonTextReader reader)
        {
            do
            {
                if (!reader.Read())
                {
                    throw new JsonReaderException("Unexpected end of JSON text");
                }
            }
            while (reader.TokenType == JsonToken.Comment);
            return reader.TokenType;
        }

        /// <summary>Compact JSON text of a value built from dictionaries, lists, strings, numbers, bools and null;
        /// any other value is written as the string of its ToString().</summary>
        public static string Serialize(object obj)
        {
            var text = new StringWriter(CultureInfo.InvariantCulture);
            using (var writer = new JsonTextWriter(text))
            {
                WriteValue(writer, obj);
            }
            return text.ToString();
        }

        private static void WriteValue(JsonTextWriter writer, object value)
        {
            switch (value)
            {
                case null:
                    writer.WriteNull();
                    break;
                case string s:
                    writer.WriteValue(s);
                    break;
                case bool b:
                    writer.WriteValue(b);
                    break;
                case IDictionary dictionary:
                    writer.WriteStartObject();
                    foreach (DictionaryEntry entry in dictionary)
                    {
                        writer.WritePropertyName(entry.Key.ToString());
                        WriteValue(writer, entry.Value);
                    }
                    writer.WriteEndObject();
                    break;
                case IEnumerable list:
                    writer.WriteStartArray();
                    foreach (object item in list)
                    {
                        WriteValue(writer, item);
                    }
                    writer.WriteEndArray();
                    break;
                case char c:
                    writer.WriteValue(c.ToString());
                    break;
                case sbyte _:
                case byte _:
                case short _:
                case ushort _:
                case int _:
                case uint _:
                case long _:
                case ulong _:
                case float _:
                case double _:
                case decimal _:
                    writer.WriteValue(value);
                    break;
                default:
                    writer.WriteValue(value.ToString());
                    break;
            }
        }
    }
}
