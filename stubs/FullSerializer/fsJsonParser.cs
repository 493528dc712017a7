// Stand-in for FullSerializer's fsJsonParser: JSON text to fsData, parsed by Newtonsoft.Json.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO;

namespace FullSerializer
{
    public static class fsJsonParser
    {
        /// <summary>
        /// Throws Newtonsoft's JsonReaderException on text that is not JSON.
        /// </summary>
        public static fsData Parse(string input)
        {
            using (var reader = new JsonTextReader(new StringReader(input)))
            {
                reader.DateParseHandling = DateParseHandling.None;
                return new fsData(JToken.ReadFrom(reader));
            }
        }
    }
}
