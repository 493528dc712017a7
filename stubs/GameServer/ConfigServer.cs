// Stand-in for the remote configuration (GATS) server: "GET /gats/{file}" answers the configuration
// ({"Throttles": {...}, "Properties": {...}}) from --config FILE, else the defaults shipped with the client
// (004_BravoNor/Resources/defaultGatsConfig.json), whatever file name the client asks for. A configuration
// that names no telemetry address gets this server's intake (TelemetryServer) as "CopernicusUrl" for every
// build environment, and likewise this server's content download (ContentServer) as "AssetBundlesEndpoint" and
// this server's host (the ads client puts its scheme in front, AdsServer) as "DraperServer".
using System;
using System.IO;
using System.Threading.Tasks;
using BravoNor.Multiplayer.Config;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public class ConfigServer
    {
        public const string DEFAULT_CONFIG_PATH = "004_BravoNor/Resources/defaultGatsConfig.json";
        public const string COPERNICUS_URL_PROPERTY = "CopernicusUrl";
        public const string ASSET_BUNDLES_ENDPOINT_PROPERTY = "AssetBundlesEndpoint";
        public const string DRAPER_SERVER_PROPERTY = "DraperServer";

        readonly string ConfigFile;
        string Config;

        public ConfigServer(string configFile)
        {
            ConfigFile = configFile ?? ShippedFiles.Find(DEFAULT_CONFIG_PATH, "--config");
        }

        public void Register(HttpServer server)
        {
            var config = JObject.Parse(File.ReadAllText(ConfigFile));
            var properties = config["Properties"] as JObject;
            if (properties == null)
            {
                properties = new JObject();
                config["Properties"] = properties;
            }
            string intakeUrl = server.BaseUrl + TelemetryServer.INTAKE_PATH.TrimStart('/');
            string contentUrl = server.BaseUrl + ContentServer.CONTENT_PATH.TrimStart('/');
            foreach (string environment in Enum.GetNames(typeof(BuildEnvironment)))
            {
                if (properties[COPERNICUS_URL_PROPERTY + environment] == null)
                {
                    properties[COPERNICUS_URL_PROPERTY + environment] = intakeUrl;
                }
                if (properties[ASSET_BUNDLES_ENDPOINT_PROPERTY + environment] == null)
                {
                    properties[ASSET_BUNDLES_ENDPOINT_PROPERTY + environment] = contentUrl;
                }
                if (properties[DRAPER_SERVER_PROPERTY + environment] == null)
                {
                    properties[DRAPER_SERVER_PROPERTY + environment] = new Uri(server.BaseUrl).Authority;
                }
            }
            Config = config.ToString(Newtonsoft.Json.Formatting.None);
            server.RoutePrefix("/gats/", GetConfig);
        }

        Task<Response> GetConfig(Request request)
        {
            return Task.FromResult(request.Method == "GET"
                ? Response.Json(200, Config)
                : Errors.Reply(405, Errors.UNKNOWN, "the configuration is read with GET"));
        }
    }
}
