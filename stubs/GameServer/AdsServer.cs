// Stand-in for the ads (Draper) server: "GET /ads/{product}/{platform}/{placement}?lang=..." answers the placement's
// ads, {"ads": [...]}; this stand-in has no ad campaigns, so every placement has none.
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public class AdsServer
    {
        public const string ADS_PATH = "/ads/";

        public void Register(HttpServer server)
        {
            server.RoutePrefix(ADS_PATH, GetAds);
        }

        Task<Response> GetAds(Request request)
        {
            if (request.Method != "GET" || request.Path.Substring(ADS_PATH.Length).Split('/').Length != 3)
            {
                return Task.FromResult(Errors.Reply(404, Errors.INVALID_PARAMETER, "ads are asked for with GET /ads/{product}/{platform}/{placement}"));
            }
            return Task.FromResult(Response.Json(200, new JObject { ["ads"] = new JArray() }.ToString(Newtonsoft.Json.Formatting.None)));
        }
    }
}
