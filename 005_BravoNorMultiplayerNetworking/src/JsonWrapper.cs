using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BravoNor.Core.Serialization
{
    /// <summary>
    /// Plain JSON text to and from objects: objects come back as Dictionary&lt;string, object&gt;,
    /// arrays as List&lt;object&gt;, numbers as long or double, and null, bool and string as they
    /// are. Text that is not JSON comes back as null.
    /// </summary>
    public class JsonWrapper
    {
        public virtual object Deserialize(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            try
            {
                // Date-like strings stay strings.
                using (var reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None })
                {
                    return ToPlainObject(JToken.ReadFrom(reader));
                }
            }
            catch (JsonReaderException)
            {
                return null;
            }
        }

        public virtual string Serialize(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        static object ToPlainObject(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    return ((JObject)token).Properties().ToDictionary(p => p.Name, p => ToPlainObject(p.Value));
                case JTokenType.Array:
                    return token.Select(ToPlainObject).ToList();
                case JTokenType.Integer:
                    return token.Value<long>();
                case JTokenType.Float:
                    return token.Value<double>();
                case JTokenType.Null:
                case JTokenType.Undefined:
                    return null;
                default:
                    return ((JValue)token).Value;
            }
        }
    }
}
