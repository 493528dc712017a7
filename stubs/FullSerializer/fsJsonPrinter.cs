// Stand-in for FullSerializer's fsJsonPrinter: fsData to JSON text, written by Newtonsoft.Json.
using Newtonsoft.Json;

namespace FullSerializer
{
    public static class fsJsonPrinter
    {
        public static string CompressedJson(fsData data)
        {
            return data.Token.ToString(Formatting.None);
        }

        public static string PrettyJson(fsData data)
        {
            return data.Token.ToString(Formatting.Indented);
        }
    }
}
