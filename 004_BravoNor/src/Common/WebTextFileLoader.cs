/*
 * Fills the inherited Text property from a web GET request. LoadFile builds a string request with
 * success and failure callbacks and passes it to the injected processor. Success stores the body
 * and dispatches SuccessSignal; failure dispatches FailureSignal with the error object's ToString
 * text.
 */
using BravoNor.Engine.Dtos;
using BravoNor.Multiplayer.Networking;

namespace BravoNor.Common
{
    public class WebTextFileLoader : TextFileLoader
    {
	#region Dependency Injection

        [Inject]
        public WebRequestFactory WebRequestFactory { private get; set; }
        [Inject]
        public WebRequestProcessor WebRequestProcessor { private get; set; }

	#endregion

	public override void LoadFile(string path)
	{
	    WebRequest request = WebRequestFactory.CreateStringGetRequest(path, HandleRequestSuccess, HandleRequestFailure);
	    request.DontUseUnity = false;
	    WebRequestProcessor.Process(request);
	}

        private void HandleRequestSuccess(string response)
        {
            // Text is set before the signal fires so that listeners can read it.
            Text = response;
            SuccessSignal.Dispatch();
        }

        private void HandleRequestFailure(ServerErrorResponseDto errorDto)
        {
            FailureSignal.Dispatch(errorDto.ToString());
        }
    }
}
