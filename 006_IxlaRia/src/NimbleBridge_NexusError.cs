/// <summary>
/// Names the error domain string and the numeric codes for Nexus errors; the codes group by
/// hundreds into service, display-name and argument failures.
/// </summary>
public class NimbleBridge_NexusError {
	public const string ERROR_DOMAIN = "NexusError";

	public enum Code {
		UNKNOWN = -1,
		SUCCESS = 0,
		SERVICE_NOT_READY = 100,
		INVALID_SERVER_REQUEST = 101,
		INVALID_SERVER_RESPONSE = 102,
		ACCESS_DENIED = 103,
		DISPLAY_NAME_DUPLICATE = 201,
		DISPLAY_NAME_TOO_LONG = 202,
		DISPLAY_NAME_TOO_SHORT = 203,
		DISPLAY_NAME_NOT_ALLOWED = 204,
		INVALID_ARGUMENT = 301,
		INVALID_DATE_FORMAT = 302,
		INVALID_EMAIL_FORMAT = 303
	}
}
