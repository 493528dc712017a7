/*
 * Connects the TCP automation server to request handling. StartServer must run first. It creates
 * the server with a 10-second client timeout and a message parser that expects a 4-byte length
 * prefix and at most 1 MiB per message. Each decoded message arrives in OnMessageReceived and is
 * parsed. It is then either answered at once or given to a handler that replies later through
 * HandleRequest, which formats the response and queues it for sending.
 */
using JetBrains.Annotations;
using BravoNor.Core.Services;
using BravoNor.Utilities;
using strange.extensions.injector.api;
using UnityEngine;

namespace BravoNor.AutomationServer
{
	public class AutomationServerController : AutomationServerControllerInterface
	{
        private const float TIME_OUT = 10f;

        private const int MESSAGE_LENGTH_IDENTIFIER_BYTES = 4;
        private const int MESSAGE_LENGTH_MAXIMUM_BYTES = 1048576;//1mb

        private AutomationServer AutomationServer;
        private readonly AutomationServerMessageParser MessageParser = new AutomationServerMessageParser(MESSAGE_LENGTH_IDENTIFIER_BYTES, MESSAGE_LENGTH_MAXIMUM_BYTES);
        [Inject]
        public IInjectionBinder InjectionBinder { private get; set; }

        [Inject]
        [UsedImplicitly]
        public ProgressionDataService DontReallyUseButHavingItPreventsBindingExceptionForNow { protected get; set; }

        public void StartServer(int port)
		{
			this.AutomationServer = new AutomationServer(port, TIME_OUT, MessageParser, OnMessageReceived);
			this.AutomationServer.RunAsync();
		}

		public void SendMessage(string message)
		{
			// Before StartServer nothing is sent, and empty responses are dropped.
			if (this.AutomationServer != null && !string.IsNullOrEmpty(message))
			{
				this.AutomationServer.EnqueueMessage(message);
			}
		}

		/// <summary>
		/// Called through the server's dispatcher on the Unity thread, so handlers may touch scene
		/// objects.
		/// </summary>
		private void OnMessageReceived(string message)
        {
            Debug.Log(message);
			AutomationRequestParser parser = new AutomationRequestParser();
            AutomationRequest request = parser.Parse(message);

            // A null parse result, from an empty or non-object payload, goes straight to the
            // shared handler.
            if (request == null)
            {
                HandleRequest(request);
                return;
            }

            if(request.GetRequestType() == AutomationRequestType.Screenshot)
            {
                new AutomationScreenshotRequestHandler().TakeScreenshot((AutomationScreenshotRequest)request, this);//an exception to the normal procedure since it doesn't return a message immediately.
            }
            else if (request.GetRequestType() == AutomationRequestType.Scroll)
            {
                new AutomationScrollRequestHandler().StartScroll((AutomationScrollRequest)request, this);//an exception to the normal procedure since it doesn't return a message immediately.
            }
            else if (request.GetRequestType() == AutomationRequestType.DragAndDrop)
            {
                new AutomationDragAndDropRequestHandler().StartDragAndDrop((AutomationDragAndDropRequest)request, this);//an exception to the normal procedure since it doesn't return a message immediately.
			}
			else if (request.GetRequestType() == AutomationRequestType.GetOffers)
			{
				new AutomationGetOffersRequestHandler(InjectionBinder).StartGetProducts((AutomationGetOffersRequest)request, this);//an exception to the normal procedure since it doesn't return a message immediately.
			}
            else if (request.GetRequestType() == AutomationRequestType.Cheat)
            {
				new AutomationCheatRequestHandler(InjectionBinder).StartCheat((AutomationCheatRequest)request, this);
			}
            else
            {
                HandleRequest(request);
            }
        }

        /// <summary>
        /// Callers that finish their work later pass "Fail" and a message here; a new
        /// AutomationRequestHandler is built for each reply.
        /// </summary>
        public void HandleRequest(AutomationRequest request, string result = "Pass", string errorMessage = "")
        {
            AutomationRequestHandler requestHandler = new AutomationRequestHandler(InjectionBinder);
			string response = requestHandler.HandleRequest(request, result, errorMessage);
			if (!string.IsNullOrEmpty(response))
				Debug.Log("RESPONSE   " + "\n" + response);
			// An empty response is dropped by SendMessage, so nothing goes out for it.
			SendMessage(response);
		}
	}
}
