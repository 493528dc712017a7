using System;
using System.Collections;
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LanroNix.Utilities
{
	/// <summary>
	/// JSON text to and from plain collections: an object is a Hashtable, an array an ArrayList, a
	/// number a double, then string, bool and null.
	/// </summary>
	public static class JSON
	{
		public static object JsonDecode(string json)
		{
			// The success flag is dropped, so null here means either JSON null or text that is not
			// JSON.
			bool success = true;
			return JsonDecode(json, ref success);
		}

		/// <summary>
		/// Text that is not JSON gives null and success false.
		/// </summary>
		public static object JsonDecode(string json, ref bool success)
		{
			// Null text fails here instead of reaching the parser.
			if (json == null)
			{
				success = false;
				return null;
			}
			try
			{
				JToken token = JToken.Parse(json);
				success = true;
				return ToValue(token);
			}
			catch (JsonException)
			{
				success = false;
				return null;
			}
		}

		public static string JsonEncode(object value)
		{
			return JsonConvert.SerializeObject(ToToken(value), Formatting.None);
		}

		private static object ToValue(JToken token)
		{
			switch (token.Type)
			{
				case JTokenType.Object:
					Hashtable table = new Hashtable();
					foreach (JProperty property in ((JObject)token).Properties())
					{
						table[property.Name] = ToValue(property.Value);
					}
					return table;
				case JTokenType.Array:
					ArrayList list = new ArrayList();
					foreach (JToken item in (JArray)token)
					{
						list.Add(ToValue(item));
					}
					return list;
				case JTokenType.Integer:
				case JTokenType.Float:
					// Every number becomes a double: 3 and 3.0 both decode to 3.0, and integers
					// beyond 2^53 lose precision.
					return Convert.ToDouble(((JValue)token).Value, CultureInfo.InvariantCulture);
				case JTokenType.Boolean:
					return (bool)token;
				case JTokenType.Null:
				case JTokenType.Undefined:
					return null;
				default:
					// Strings, and dates or other values the parser typed, come back as strings.
					return (string)token;
			}
		}

		private static JToken ToToken(object value)
		{
			// Dictionaries are checked first because they are enumerable too. Keys become
			// invariant-culture text, so key 1.5 gives "1.5".
			IDictionary table = value as IDictionary;
			if (table != null)
			{
				JObject jsonObject = new JObject();
				foreach (DictionaryEntry entry in table)
				{
					jsonObject[Convert.ToString(entry.Key, CultureInfo.InvariantCulture)] = ToToken(entry.Value);
				}
				return jsonObject;
			}
			// Strings are checked before IEnumerable, because a string is enumerable and would
			// otherwise become an array of characters.
			if (value is string || value == null)
			{
				return new JValue(value);
			}
			IEnumerable list = value as IEnumerable;
			if (list != null)
			{
				JArray array = new JArray();
				foreach (object item in list)
				{
					array.Add(ToToken(item));
				}
				return array;
			}
			return new JValue(value);
		}
	}
}
