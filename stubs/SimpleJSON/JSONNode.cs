// Stand-in for SimpleJSON's JSONNode: a node of a JSON tree. The tree itself is a Newtonsoft.Json JToken;
// JSONClass (object), JSONArray (array) and JSONData (string/number/bool/null) are views on its tokens.
using System.Collections.Generic;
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

        public JSONArray AsArray
        {
            get { return this as JSONArray; }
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
