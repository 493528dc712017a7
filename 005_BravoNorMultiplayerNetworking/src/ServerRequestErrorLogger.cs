using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    /// <summary>
    /// Told of each failed attempt that is about to be retried.
    /// </summary>
    public interface ServerRequestErrorLogger
    {
        void LogError(ServerErrorResponseDto serverErrorResponseDto);
    }
}
