// Stand-in for the ads (Draper) server: "GET /ads/{product}/{platform}/{placement}?lang=..." answers the placement's
// ads, {"ads": [...]}. The campaigns come from "--ads FILE" (JSON: each placement to its ads' payloads, a payload being
// the text the placement's ad carries, e.g. Content/Ads.json: the store's targeted offers); without one, or for a
// placement the file does not name, a placement has none.
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public class AdsServer
    {
        public const string ADS_PATH = "/ads/";

        readonly JObject Campaigns;

        public AdsServer(string adsFile = null)
        {
            Campaigns = adsFile != null ? JObject.Parse(File.ReadAllText(adsFile)) : new JObject();
        }

        public void Register(HttpServer server)
        {
            server.RoutePrefix(ADS_PATH, GetAds);
        }

        Task<Response> GetAds(Request request)
        {
            string[] parts = request.Path.Substring(ADS_PATH.Length).Split('/');
            if (request.Method != "GET" || parts.Length != 3)
            {
                return Task.FromResult(Errors.Reply(404, Errors.INVALID_PARAMETER, "ads are asked for with GET /ads/{product}/{platform}/{placement}"));
            }
            var ads = new JArray();
            string placement = parts[2].Split('?')[0];
            if (Campaigns[placement] is JArray payloads)
            {
                for (int i = 0; i < payloads.Count; i++)
                {
                    JToken payload = payloads[i];
                    ads.Add(new JObject
                    {
                        ["id"] = placement + "-" + i,
                        ["payload"] = payload.Type == JTokenType.String ? (string)payload : payload.ToString(Newtonsoft.Json.Formatting.None)
                    });
                }
            }
            return Task.FromResult(Response.Json(200, new JObject { ["ads"] = ads }.ToString(Newtonsoft.Json.Formatting.None)));
        }
    }
}
