/// <summary>
/// Holds the domain string for messaging errors and the numeric Code values, 100 through 115 with
/// no gaps, one per named failure such as a service not ready, a socket problem or an unsupported
/// channel operation.
/// </summary>
public class NimbleBridge_MessagingError
{
    public const string ERROR_DOMAIN = "MessagingError";

    public enum Code
    {
        IDENTITY_SERVICE_NOT_READY = 100,
        ENVIRONMENT_SERVICE_NOT_READY = 101,
        ENVIRONMENT_CONFIGURATION_MISSING = 102,
        INVALID_CONNECT_REQUEST = 103,
        MESSAGING_SERVICE_NOT_CONNECTED = 104,
        INVALID_SEND_MESSAGE_DATA = 105,
        INVALID_MUTE_USER_TARGET = 106,
        SOCKET_CONNECTION_ERROR = 107,
        SOCKET_REQUEST_TIMEOUT = 108,
        INVALID_SOCKET_SERVER_RESPONSE = 109,
        SOCKET_SERVER_REQUEST_FAILURE = 110,
        UNEXPECTED_MUTE_USER_SERVER_ERROR = 111,
        UNAUTHORIZED_MUTE_USER_REQUEST = 112,
        PRESENCE_UPDATE_ERROR = 113,
        PRESENCE_SUBSCRIBE_ERROR = 114,
        UNSUPPORTED_OPERATION_FOR_CHANNEL_TYPE = 115,
    }
}
