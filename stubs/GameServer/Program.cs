// Stand-in for the game's servers: matchmaking and the PvP relay, player data (inventory sync, crafting,
// quests), remote configuration, telemetry intake, purchase fulfilment, content download and ads, over HTTP on 127.0.0.1.
// Usage: GameServer [--port N] [--poll-hold-ms N] [--cards FILE] [--quests FILE] (see PlayerDataServer)
// [--config FILE] (see ConfigServer) [--catalog FILE] (see PurchaseServer) [--content DIR] (see ContentServer) [--ads FILE] (see AdsServer);
// port 0 (the default) picks a free port. The first line on standard output is
// "Listening on http://127.0.0.1:PORT/"; the server stops when standard input closes.
using System;
using System.Globalization;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 0;
            int pollHoldMs = PvpServer.DEFAULT_POLL_HOLD_MS;
            string cardsFile = null;
            string questsFile = null;
            string configFile = null;
            string catalogFile = null;
            string contentDir = null;
            string adsFile = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port":
                        port = int.Parse(args[i + 1], CultureInfo.InvariantCulture);
                        break;
                    case "--poll-hold-ms":
                        pollHoldMs = int.Parse(args[i + 1], CultureInfo.InvariantCulture);
                        break;
                    case "--cards":
                        cardsFile = args[i + 1];
                        break;
                    case "--quests":
                        questsFile = args[i + 1];
                        break;
                    case "--config":
                        configFile = args[i + 1];
                        break;
                    case "--catalog":
                        catalogFile = args[i + 1];
                        break;
                    case "--content":
                        contentDir = args[i + 1];
                        break;
                    case "--ads":
                        adsFile = args[i + 1];
                        break;
                    default:
                        Console.Error.WriteLine("unknown option " + args[i]);
                        return 2;
                }
            }

            var pvp = new PvpServer(pollHoldMs);
            var playerData = new PlayerDataServer(cardsFile, questsFile);
            var config = new ConfigServer(configFile);
            var telemetry = new TelemetryServer();
            var purchases = new PurchaseServer(catalogFile, playerData);
            var content = new ContentServer(contentDir);
            var ads = new AdsServer(adsFile);
            using (var server = new HttpServer(port))
            {
                pvp.Register(server);
                playerData.Register(server);
                config.Register(server);
                telemetry.Register(server);
                purchases.Register(server);
                content.Register(server);
                ads.Register(server);
                server.Start();
                Console.WriteLine("Listening on " + server.BaseUrl);
                Console.Out.Flush();
                // Runs until whoever started the server closes its input.
                while (Console.In.ReadLine() != null)
                {
                }
            }
            return 0;
        }
    }
}
