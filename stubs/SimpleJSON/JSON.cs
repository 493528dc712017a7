// Stand-in for SimpleJSON's JSON class: parses JSON text into a JSONNode tree (parsing done by Newtonsoft.Json).
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SimpleJSON
{
    public static class JSON
    {
        /// <summary>Empty or missing text gives null; malformed text throws, as SimpleJSON's own parser does.</summary>
        public static JSONNode Parse(string aJSON)
        {
            if (string.IsNullOrWhiteSpace(aJSON))
            {
                return null;
            }
            var settings = new JsonLoadSettings { CommentHandling = CommentHandling.Ignore };
            using (var reader = new JsonTextReader(new System.IO.StringReader(aJSON)) { DateParseHandling = DateParseHandling.None })
            {
                return JSONNode.Wrap(JToken.ReadFrom(reader, settings));
            }
        }
    }
}
