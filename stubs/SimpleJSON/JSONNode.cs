// Stand-in for SimpleJSON's JSONNode: a node of a JSON tree. The tree itself is a Newtonsoft.Json JToken;
// JSONClass (object), JSONArray (array) and JSONData (string/number/bool/null) are views on its tokens.
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SimpleJSON
{
    public abstract class JSONNode
    {
        internal readonly JToken Token;

        protected JSONNode(JToken token)
        {
            Token = token;
        }

        internal static JSONNode Wrap(JToken token)
        {
            switch (token)
            {
                case null:
                    return null;
                case JObject obj:
                    return new JSONClass(obj);
                case JArray array:
                    return new JSONArray(array);
                case JValue value:
                    return new JSONData(value);
                default:
                    // A property token only appears inside objects; its value is the node.
                    return Wrap(((JProperty)token).Value);
            }
        }

        /// <summary>Member of an object; a missing member (or any key on a non-object) is a missing node:
        /// its Value is "" and it compares equal to null, so chains like a["b"]["c"].Value never fail.</summary>
        public JSONNode this[string aKey]
        {
            get
            {
                JToken child = (Token as JObject)?[aKey];
                return child == null ? new JSONMissing() : Wrap(child);
            }
        }

        /// <summary>Element of an array; out of range (or on a non-array) is a missing node.</summary>
        public JSONNode this[int aIndex]
        {
            get
            {
                var array = Token as JArray;
                return array == null || aIndex < 0 || aIndex >= array.Count ? new JSONMissing() : Wrap(array[aIndex]);
            }
        }

        /// <summary>The text of a value: strings as they are, numbers and booleans as written in JSON;
        /// "" for objects, arrays and missing nodes.</summary>
        public virtual string Value
        {
            get
            {
                var value = Token as JValue;
                if (value == null)
                {
                    return string.Empty;
                }
                return value.Type == JTokenType.String ? (string)value.Value : value.ToString(Formatting.None);
            }
        }

        public int Count
        {
            get { return Token is JContainer container ? container.Count : 0; }
        }

        /// <summary>The elements of an array or the member values of an object.</summary>
        public IEnumerable<JSONNode> Childs
        {
            get
            {
                if (Token is JArray array)
                {
                    foreach (JToken child in array)
                    {
                        yield return Wrap(child);
                    }
                }
                else if (Token is JObject obj)
                {
                    foreach (JProperty property in obj.Properties())
                    {
                        yield return Wrap(property.Value);
                    }
                }
            }
        }

        public int AsInt
        {
            get { return int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : (int)AsDouble; }
        }

        public float AsFloat
        {
            get { return (float)AsDouble; }
        }

        public double AsDouble
        {
            get { return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out double v) ? v : 0.0; }
        }

        /// <summary>"true"/"false" read as such; any other non-empty text counts as true.</summary>
        public bool AsBool
        {
            get { return bool.TryParse(Value, out bool v) ? v : !string.IsNullOrEmpty(Value); }
        }

        public JSONArray AsArray
        {
            get { return this as JSONArray; }
        }

        public JSONClass AsObject
        {
            get { return this as JSONClass; }
        }

        internal virtual bool IsMissing
        {
            get { return false; }
        }

        /// <summary>Compact JSON text of this node.</summary>
        public override string ToString()
        {
            return Token.ToString(Formatting.None);
        }

        public static implicit operator JSONNode(string s)
        {
            return new JSONData(s);
        }

        public static implicit operator string(JSONNode d)
        {
            return ReferenceEquals(d, null) ? null : d.Value;
        }

        public static bool operator ==(JSONNode a, object b)
        {
            if (ReferenceEquals(b, null))
            {
                return ReferenceEquals(a, null) || a.IsMissing;
            }
            if (ReferenceEquals(a, null))
            {
                return b is JSONNode node && node.IsMissing;
            }
            return b is JSONNode other && ReferenceEquals(a.Token, other.Token);
        }

        public static bool operator !=(JSONNode a, object b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return this == obj;
        }

        public override int GetHashCode()
        {
            return Token == null ? 0 : Token.GetHashCode();
        }
    }

    /// <summary>A JSON object.</summary>
    public class JSONClass : JSONNode
    {
        internal JSONClass(JObject obj) : base(obj)
        {
        }
    }

    /// <summary>A JSON array.</summary>
    public class JSONArray : JSONNode
    {
        internal JSONArray(JArray array) : base(array)
        {
        }
    }

    /// <summary>A JSON string, number, boolean or null.</summary>
    public class JSONData : JSONNode
    {
        public JSONData(string aData) : base(new JValue(aData))
        {
        }

        internal JSONData(JValue value) : base(value)
        {
        }
    }

    /// <summary>What a missing member or element reads as (SimpleJSON's lazy creator).</summary>
    internal sealed class JSONMissing : JSONNode
    {
        internal JSONMissing() : base(JValue.CreateNull())
        {
        }

        public override string Value
        {
            get { return string.Empty; }
        }

        internal override bool IsMissing
        {
            get { return true; }
        }

        public override string ToString()
        {
            return string.Empty;
        }
    }
}
