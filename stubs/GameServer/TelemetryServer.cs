// Stand-in for the telemetry (Copernicus) intake: "POST /metrics" takes a batch of metrics as the client
// sends them (a JSON object with the metrics in an array, or the array itself) and keeps every metric;
// "GET /metrics/received" answers all metrics received so far, as one JSON array.
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public class TelemetryServer
    {
        public const string INTAKE_PATH = "/metrics";

        readonly JArray Received = new JArray();
        readonly object Lock = new object();

        public void Register(HttpServer server)
        {
            server.Route(INTAKE_PATH, Intake);
            server.Route(INTAKE_PATH + "/received", GetReceived);
        }

        Task<Response> Intake(Request request)
        {
            JToken batch;
            try
            {
                batch = JToken.Parse(request.Body);
            }
            catch (Newtonsoft.Json.JsonException e)
            {
                return Task.FromResult(Errors.Reply(400, Errors.INVALID_PARAMETER, "not JSON: " + e.Message));
            }
            lock (Lock)
            {
                foreach (JToken metric in MetricsOf(batch))
                {
                    Received.Add(metric);
                }
            }
            return Task.FromResult(Response.Json(200, "{}"));
        }

        static JArray MetricsOf(JToken batch)
        {
            if (batch is JArray array)
            {
                return array;
            }
            foreach (JProperty property in ((JObject)batch).Properties())
            {
                if (property.Value is JArray metrics)
                {
                    return metrics;
                }
            }
            return new JArray(batch);
        }

        Task<Response> GetReceived(Request request)
        {
            lock (Lock)
            {
                return Task.FromResult(Response.Json(200, Received.ToString(Newtonsoft.Json.Formatting.None)));
            }
        }
    }
}
