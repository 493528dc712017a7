/*
 * Turns a scroll request into a simulated drag on a UI scroll area. StartScroll raycasts the UI at
 * the item point and takes the hit whose id matches. It then climbs to the nearest scroll rect or
 * slider parent, builds start and end pointer events, and hands them to an
 * AutomationScrollBehavior, which replies later. Any earlier exit or exception sends a Fail reply
 * at once instead. HandleRequest shapes the reply that either path sends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace BravoNor.AutomationServer
{
	public class AutomationScrollRequestHandler
	{
        public AutomationScrollRequestHandler()
        {
        }

        private const float SCROLLINTERVALAMOUNT = 5f;

        public void StartScroll(AutomationScrollRequest request, AutomationServerController controller)
        {
            bool isScrollStarted = false;
            string scrollErrorMessage = string.Empty;
            try
            {
                if (EventSystem.current != null)
                {
                    // GetPoint gives null when it cannot map the coordinates, which ends the
                    // attempt with a Fail reply.
                    Vector2? pointerPos = AutomationGameObjectUtils.GetPoint(request.RenderInfo, request.ItemX, request.ItemY, request.ItemZ);
                    if (pointerPos != null)
                    {
                        PointerEventData pointerEventTest = new PointerEventData(EventSystem.current);

                        pointerEventTest.position = pointerPos.Value;

                        // -1 is the id Unity's input module uses for the left mouse button, so
                        // handlers see a left-button pointer.
                        pointerEventTest.pointerId = -1;
                        pointerEventTest.pressPosition = pointerPos.Value;

                        List<RaycastResult> results = new List<RaycastResult>();
                        EventSystem.current.RaycastAll(pointerEventTest, results);
                        foreach (var result in results)
                        {
                            // Only the first hit with the matching id is used. The break below
                            // stops the search even when no scroll area is found, so that case
                            // also fails.
                            if (result.gameObject != null && AutomationGameObjectUtils.GetId(result.gameObject) == request.Id)
                            {
                                GameObject parentScrollRect = FindParentScrollRect(result.gameObject);

                                if (parentScrollRect != null)
                                {
                                    Vector2? startPoint = AutomationGameObjectUtils.GetPoint(request.RenderInfo, request.StartX, request.StartY, request.StartZ);
                                    Vector2? endPoint = AutomationGameObjectUtils.GetPoint(request.RenderInfo, request.EndX, request.EndY, request.EndZ);

                                    if (startPoint != null && endPoint != null)
                                    {
                                        // Start minus end, so dragging from (100, 300) to (100,
                                        // 100) gives (0, 200); only the end event carries it.
                                        Vector2 delta = startPoint.Value - endPoint.Value;

										PointerEventData pointerEventStartDrag = new PointerEventData(EventSystem.current);
                                        pointerEventStartDrag.position = startPoint.Value;
                                        pointerEventStartDrag.pointerId = -1;
                                        // pointerDrag names the scroll area as the drag target for
                                        // both events.
                                        pointerEventStartDrag.pointerDrag = parentScrollRect;
                                        pointerEventStartDrag.button = PointerEventData.InputButton.Left;

										PointerEventData pointerEventEndDrag = new PointerEventData(EventSystem.current);
                                        pointerEventEndDrag.position = endPoint.Value;
                                        pointerEventEndDrag.pointerId = -1;
                                        pointerEventEndDrag.pointerDrag = parentScrollRect;
                                        pointerEventEndDrag.delta = delta;//is needed for scroll read docs https://docs.unity3d.com/ScriptReference/EventSystems.PointerEventData-delta.html
                                        pointerEventEndDrag.button = PointerEventData.InputButton.Left;

                                        var gameObject = AutomationGameObjectUtils.GetFirstGameObject();
                                        var actionBehavoir = gameObject.AddComponent<AutomationScrollBehavior>();
                                        actionBehavoir.Scroll(request, controller, parentScrollRect, pointerEventStartDrag, pointerEventEndDrag);

                                        // From here the reply comes from the behavior when the
                                        // gesture ends, not from this method.
                                        isScrollStarted = true;
                                    }
                                }
                                break;
                            }
                        }
                        results.Clear();
					}
                }
            }
            catch (Exception e)
            {
                scrollErrorMessage = e.Message;
            }

            if (!isScrollStarted)
            {
                // The exception text is appended, so a failure without an exception ends with a
                // trailing space.
                controller.HandleRequest(request, "Fail", "Unable to process scroll " + scrollErrorMessage);
            }
        }

		/// <summary>
		/// The defaults give a Pass reply with an empty message; the Fail path passes its own
		/// values.
		/// </summary>
		public IDictionary<string, object> HandleRequest(AutomationScrollRequest request, string result = "Pass", string errorMessage = "")
        {
            var responseContainer = new AutomationResponseContainerGeneric(new AutomationResponseMessageGeneric(AutomationRequestType.Scroll));
            responseContainer.ResponseMessage.Result = result;
            responseContainer.ResponseMessage.ResultMessage = errorMessage;

			return ConvertResponse(responseContainer);
        }

        private IDictionary<string, object> ConvertResponse(AutomationResponseContainerGeneric responseMessage)
        {
            IDictionary<string, object> convertedResponseMessage = null;
            if (responseMessage != null)
            {
                convertedResponseMessage = AutomationObjectParser.ToJsonDictionary(responseMessage);
            }

            return convertedResponseMessage;
        }

        /// <summary>
        /// Returns the target itself if it has a ScrollRect. Otherwise it returns the parent if
        /// that has a ScrollRect or a Slider, and if not, it repeats the check from the parent
        /// upward, returning null at the root. A Slider on the target itself does not count.
        /// </summary>
        private GameObject FindParentScrollRect(GameObject target)
        {
	        GameObject foundResource = null;
	        if (target.GetComponent<ScrollRect>() != null)
	        {
		        foundResource = target;
	        }
	        else if (target.transform != null && target.transform.parent != null)
	        {
		        //card library scroll rect is the main panel which has the object pool.
		        if (target.transform.parent.gameObject.GetComponent<ScrollRect>() != null || target.transform.parent.gameObject.GetComponent<Slider>() != null)
		        {
			        foundResource = target.transform.parent.gameObject;
		        }
		        else
		        {
			        foundResource = FindParentScrollRect(target.transform.parent.gameObject);
		        }
	        }
	        return foundResource;
        }
    }
}
