/*
 * Holds the response type strings that HttpResponseCommandFactory matches against the "ty" entry
 * of a server response. Matching uses the default dictionary comparer, so spelling and case must
 * agree exactly.
 */
namespace BravoNor.Multiplayer.Networking
{
    public class PvpResponseType
    {
        public const string INVALID_DECK = "InvalidDeck";
        public const string JOIN_MATCH = "JoinMatch";
        public const string PLAY_RESPONSE = "PlayResponse";
        public const string WAITING_FOR_MATCH = "WaitingForMatch";
        public const string DUPLICATE_POLL = "DuplicatePoll";
        public const string MATCH_READY = "MatchReady";
        public const string GAME_INIT = "InitialGameState";
        public const string REPOLL_FOR_MATCH = "RepollForMatch";
        public const string PVP_MESSAGES = "PvpMessages";
        public const string MATCH_FAILED = "MatchFailed";
        public const string PLAY = "Play";
    }
}
