/*
 * Starts drag-and-drop requests and shapes their replies. StartDragAndDrop resolves both points
 * and hands the gesture to a behaviour attached to the first game object, which replies Pass when
 * it finishes, so this method replies only on failure. HandleRequest wraps a result in the generic
 * DragAndDrop message and converts it to a dictionary.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.AutomationServer
{
    public class AutomationDragAndDropRequestHandler
    {
        public void StartDragAndDrop(AutomationDragAndDropRequest request, AutomationServerController controller)
        {
            bool result = false;
            string message = string.Empty;
            try
            {
                Vector2? start = AutomationGameObjectUtils.GetPoint(request.RenderInfo, request.StartX, request.StartY, request.StartZ);
                Vector2? end = AutomationGameObjectUtils.GetPoint(request.RenderInfo, request.EndX, request.EndY, request.EndZ);

                if (start.HasValue && end.HasValue)
                {
                    GameObject appRoot = AutomationGameObjectUtils.GetFirstGameObject();

                    AutomationDragAndDropBehavior toDestroy = appRoot.AddComponent<AutomationDragAndDropBehavior>();
                    // The reply is left to the behaviour, so result is set only once the gesture
                    // has been started.
                    toDestroy.StartDragAndDrop(request, controller, start.Value, end.Value);

                    result = true;
                }

            }
            catch (Exception e)
            {
                message = e.Message;
            }
            finally
            {
                // Runs on every path. Fail is sent when a point did not resolve, with nothing
                // after the prefix, or when anything threw, with the exception message.
                if (!result)
                {
                    controller.HandleRequest(request, "Fail", "Unable to process drag and drop " + message);
                }
            }

        }

        public IDictionary<string, object> HandleRequest(AutomationDragAndDropRequest request, string result = "Pass", string resultMessage = "")
        {
            var textResponse = new AutomationResponseContainerGeneric(new AutomationResponseMessageGeneric(AutomationRequestType.DragAndDrop));
            textResponse.ResponseMessage.Result = result;
            textResponse.ResponseMessage.ResultMessage = resultMessage;
            return ConvertResponse(textResponse);
        }

        /// <summary>
        /// Returns null for a null container instead of converting it.
        /// </summary>
        private IDictionary<string, object> ConvertResponse(AutomationResponseContainerGeneric responseMessage)
        {
            IDictionary<string, object> convertedResponse = null;
            if (responseMessage != null)
            {
                convertedResponse = AutomationObjectParser.ToJsonDictionary(responseMessage);
            }
            return convertedResponse;
        }
    }
}
