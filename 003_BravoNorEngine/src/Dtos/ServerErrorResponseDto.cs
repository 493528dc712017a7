/*
 * Error reply from the server: a coded reason, detail and debug text, the status code and the
 * requested URL, with a multi-line ToString.
 */
namespace BravoNor.Engine.Dtos
{
    public class ServerErrorResponseDto
    {
        public ErrorCodes ErrorCode { get; set; }
        public string ErrorDetail { get; set; }
        public string ErrorDebug { get; set; }
        public int StatusCode { get; set; }
        public string RequestedUrl { get; set; }

        public override string ToString()
        {
            return string.Format("ServerErrorResponseDto:\n ErrorCode: {0}\n StatusCode:{1}\n ErrorDetail: {2}\n ErrorDebug: {3}\n RequestedUrl: {4}",
                ErrorCode, StatusCode, ErrorDetail, ErrorDebug, RequestedUrl);
        }

        public enum ErrorCodes
        {
            /// <summary>
            /// Zero is the default value of an unset ErrorCode, so a field that was never filled in
            /// reads as Unknown.
            /// </summary>
            Unknown = 0,
            PurchasingRvsFail = 1,
            PurchasingInsufficientFunds = 2,
            PurchasingAlreadyGranted = 3,
            CompletelyBogusForTestingPurposesOnlyServerMightNotEverSendThis = 4,
            InvalidParameter = 5,
			InitGameFailed = 6,
			ForcedFailure = 7,
        }
    }
}
