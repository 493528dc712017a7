/*
 * Short JSON keys used in PvP request bodies and responses; MatchReadyResponseExecutable writes
 * sd, gi and or as literals, so those must stay in step.
 */
namespace BravoNor.Multiplayer.Networking
{
    public class PvPDataKey
    {
        public const string SelectionData = "sd";
        public const string Type = "ty";
        public const string Play = "p";
        public const string GameId = "gi";
        public const string Messages = "m";
        public const string LastMessageId = "l";
        public const string FactionKey = "f";
        public const string OtherPlayerId = "o";
        public const string Mode = "q";
        public const string PlayId = "playId";
        public const string OpponentRank = "or";
        public const string WaitTime = "w";
    }
}
