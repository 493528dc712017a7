using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    /// <summary>
    /// Receives the final outcome of a WebRequest, after any retries.
    /// </summary>
    public interface WebRequestResponseHandler
    {
        void HandleSuccessResponse(string responseBody);

        void HandleErrorResponse(ServerErrorResponseDto errorResponse);
    }
}
