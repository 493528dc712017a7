/*
 * Forwards each server error response to the injected SendCopernicusPvpRetry signal as its
 * payload, so the error goes to that signal's listeners and nothing is written to a log here.
 */
using BravoNor.Application;
using BravoNor.Engine.Dtos;
using BravoNor.Game;
using BravoNor.Multiplayer.Networking;
using BravoNor.PVP;

namespace Assets.Scripts.Common
{
    public class UnityServerRequestErrorLogger : ServerRequestErrorLogger
    {
        [Inject]
        public SendCopernicusPvpRetrySignal SendCopernicusPvpRetry { private get; set; }

        public void LogError(ServerErrorResponseDto serverErrorResponseDto)
        {
	    SendCopernicusPvpRetry.Dispatch(serverErrorResponseDto);
        }
    }
}
