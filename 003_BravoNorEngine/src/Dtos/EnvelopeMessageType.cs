/*
 * String tags for envelope messages. The first class names the message kind, either a command or a
 * response, and the second names the kind of data the message carries.
 */
namespace BravoNor.Engine.Dtos
{
    public class EnvelopeMessageType
    {
        public const string COMMAND = "Command";
        public const string SUCCESS_RESPONSE = "SuccessResponse";
        public const string FAILURE_RESPONSE = "FailureResponse";
    }

    public class EnvelopeMessageDataType
    {
        /// <summary>
        /// These are plain strings, and code that reads Type or DataType sees their text, not the
        /// constant names. Changing a value's text therefore changes what it matches, while
        /// renaming a constant does not.
        /// </summary>
        public const string COMMAND_SUCCESS       = "CommandSuccess";
        public const string COMMAND_FAILURE       = "CommandFailure";
        public const string CLIENT_PVP_RESPONSE   = "ClientPvpResponse";
        public const string SET_GAME_STATE        = "SetGameState";
        public const string JOIN_GAME_WITH_TICKET = "JoinGame";
        public const string PVP_PLAY  = "PvpPlay";
        public const string PVP_ENDTURN  = "PvpEndTurn";
        public const string PVP_SELECTTARGET  = "PvpSelectTarget";
        public const string PVP_END_SUPERBLOCK  = "PvpEndSuperblock";
        public const string PVP_PLAY_SUPERBLOCK  = "PvpPlaySuperblock";
        public const string PVP_END_MULLIGAN  = "PvpEndMulligan";
        public const string PVP_MULLIGAN = "PvpMulligan";

    }
}
