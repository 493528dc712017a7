/*
 * Serves screenshot requests in two steps. TakeScreenshot either attaches an
 * AutomationCaptureScreen component to the first scene object and hands it the request and
 * controller, so no reply is sent here, or replies at once through the controller. HandleRequest
 * then builds the reply. Captured bytes are sent as Base64; otherwise one image is taken from the
 * static list kept by AutomationCheatContinuousScreenshotBehavior.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BravoNor.AutomationServer
{
	public class AutomationScreenshotRequestHandler
	{
        public AutomationScreenshotRequestHandler()
        {
        }

        public void TakeScreenshot(AutomationScreenshotRequest request, AutomationServerController controller)
        {
            if (request.TakeScreenshot)
            {
                var gameObject = AutomationGameObjectUtils.GetFirstGameObject();
                var captureScreenBehavoir = gameObject.AddComponent<AutomationCaptureScreen>();
                captureScreenBehavoir.TakeScreenshot(request, controller);
            }
            else
            {
                controller.HandleRequest(request);
            }
        }

        public IDictionary<string, object> HandleRequest(AutomationScreenshotRequest request)
        {
            AutomationScreenshotResponseContainer responseContainer = new AutomationScreenshotResponseContainer(new AutomationScreenshotResponse(AutomationRequestType.Screenshot));
            responseContainer.ResponseMessage.Result = "Pass";
            if (!request.TakeScreenshot)
            {
                // An index past the end leaves Screenshot null yet still reports Pass. Entries are
                // assigned straight to the string field, so the list holds strings.
                if(AutomationCheatContinuousScreenshotBehavior.Screenshots != null && request.ScreenshotNum < AutomationCheatContinuousScreenshotBehavior.Screenshots.Count)
                {
                    responseContainer.ResponseMessage.Screenshot = AutomationCheatContinuousScreenshotBehavior.Screenshots[request.ScreenshotNum];
                    // Fetching the last index empties the list: with three stored images, asking
                    // for 2 clears them, and a later request for 0 gets none.
                    if (request.ScreenshotNum == AutomationCheatContinuousScreenshotBehavior.Screenshots.Count - 1)
                    {
                        AutomationCheatContinuousScreenshotBehavior.Screenshots.Clear();//only want to send the screenshots once since they are so large.
                    }
                }
            }
            else if (request.Screenshot != null)
            {
                var base64Array = Convert.ToBase64String(request.Screenshot);
                responseContainer.ResponseMessage.Screenshot = base64Array;
            }
            return ConvertResponse(responseContainer);
        }

        private IDictionary<string, object> ConvertResponse(AutomationScreenshotResponseContainer responseMessage)
        {
            IDictionary<string, object> convertedResponseMessage = null;
            if (responseMessage != null)
            {
                convertedResponseMessage = AutomationObjectParser.ToJsonDictionary(responseMessage);
            }

            return convertedResponseMessage;
        }
    }
}
