// Stand-in for FullSerializer's fsData: one JSON value, held as a Newtonsoft.Json token.
using Newtonsoft.Json.Linq;

namespace FullSerializer
{
    public sealed class fsData
    {
        internal readonly JToken Token;

        public fsData(long value)
        {
            Token = new JValue(value);
        }

        internal fsData(JToken token)
        {
            Token = token ?? JValue.CreateNull();
        }

        public bool IsString
        {
            get { return Token.Type == JTokenType.String; }
        }

        public string AsString
        {
            get { return (string)Token; }
        }

        public bool IsInt64
        {
            get { return Token.Type == JTokenType.Integer; }
        }

        public long AsInt64
        {
            get { return (long)Token; }
        }

        public override string ToString()
        {
            return fsJsonPrinter.CompressedJson(this);
        }
    }
}
