using System.Collections.Generic;

namespace BravoNor.Multiplayer.Config
{
    /// <summary>
    /// Joins the multiplayer base URL with the path of an endpoint. The path table is the one
    /// place where the endpoints are named; the stand-in server reads the same table.
    /// </summary>
    public class MultiplayerUrlFactory
    {
        public static readonly Dictionary<MpCompleteUrl, string> Paths = new Dictionary<MpCompleteUrl, string>
        {
            { MpCompleteUrl.MatchMaking, "/pvp/v1/matchmaking" },
            { MpCompleteUrl.MatchPoll, "/pvp/v1/matchmaking/poll" },
            { MpCompleteUrl.ImHere, "/pvp/v1/matchmaking/imhere" },
            { MpCompleteUrl.CreateChallenge, "/pvp/v1/challenge" },
            { MpCompleteUrl.InitGame, "/pvp/v1/game/init" },
            { MpCompleteUrl.PvPPlay, "/pvp/v1/game/play" },
            { MpCompleteUrl.PvPPoll, "/pvp/v1/game/poll" },
            { MpCompleteUrl.VictoryProcessing, "/pvp/v1/victory" },
            { MpCompleteUrl.GetStatsSummary, "/pvp/v1/stats/summary" }
        };

        string BaseUrl = string.Empty;

        /// <summary>
        /// A trailing slash is dropped, since every path starts with one.
        /// </summary>
        public void SetUrl(string baseUrl)
        {
            BaseUrl = (baseUrl ?? string.Empty).TrimEnd('/');
        }

        public string GetBaseUrl()
        {
            return BaseUrl;
        }

        public string GetUrl(MpCompleteUrl url)
        {
            return BaseUrl + Paths[url];
        }
    }
}
