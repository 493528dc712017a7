// Stand-in server: error replies in the form the client parses (ServerErrorResponseDto).
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public static class Errors
    {
        // Numeric ServerErrorResponseDto.ErrorCodes values, as they travel on the wire.
        public const int UNKNOWN = 0;
        public const int INVALID_PARAMETER = 5;

        public static Response Reply(int status, int errorCode, string detail)
        {
            var body = new JObject
            {
                ["ErrorCode"] = errorCode,
                ["ErrorDetail"] = detail
            };
            return Response.Json(status, body.ToString(Newtonsoft.Json.Formatting.None));
        }
    }
}
