/*
 * Carries out automated tap requests by trying several strategies in turn until one reports
 * success. The request id or render info can select a special case that only dispatches a signal
 * or an input notification. Otherwise the request's coordinates become a screen point, and the
 * handler first raycasts through the Unity EventSystem for an object with a matching id. If that
 * fails, it scans every known object and taps matching ones through TouchScript or UI events.
 * TapGameObject and FindParentTarget send drags to scroll lists and clicks to everything else.
 * Every path ends in one Pass or Fail dictionary.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TouchScript;
using TouchScript.Gestures;
using UnityEngine.EventSystems;
using BravoNor.Application;
using BravoNor.Common;
using Object = UnityEngine.Object;

namespace BravoNor.AutomationServer
{
    public class AutomationTapRequestHandler
    {
        /// <summary>
        /// Distance allowed on each of x and y between an object's position and the requested
        /// coordinates. Example: an object at x 3.2 matches a request X of 3.5 (difference 0.3) but
        /// not 3.7 (difference 0.5).
        /// </summary>
        private const double TOLERANCE = 0.4; //Max tolerance is 0.5, but just to be safe
        private readonly strange.extensions.injector.api.IInjectionBinder InjectionBinder;

        public AutomationTapRequestHandler(strange.extensions.injector.api.IInjectionBinder injectionBinder)
        {
            InjectionBinder = injectionBinder;
        }

        /// <summary>
        /// The branches are tested in order, and the id checks come before the point check, so
        /// "CrazyDave" and "Scrim" succeed without any coordinates. Any exception, including one
        /// from a null Id or RenderInfo, is caught and reported with its type, message and stack
        /// trace. The final block decides Result from pass alone and keeps any failure message
        /// already set.
        /// </summary>
        public IDictionary<string, object> HandleRequest(AutomationTapRequest request)
        {
            Boolean pass = false;
            var responseMessage = new AutomationResponseContainerGeneric(new AutomationResponseMessageGeneric(AutomationRequestType.Tap));

            try
            {
                Debug.Log(request.Id);

                // The point is computed before the branches are chosen, so a failure here is
                // caught even when a special id would not need it.
                Vector2? point = AutomationGameObjectUtils.GetPoint(request.RenderInfo, request.X, request.Y, request.Z);

                if (request.Id.Equals("CrazyDave"))
                {
                    CrazyDaveTappedSignal crazyDaveTappedSignal = InjectionBinder.GetInstance<CrazyDaveTappedSignal>();
                    crazyDaveTappedSignal.Dispatch();
                    pass = true;
                }
                else if(request.Id.Equals("Scrim"))
                {
                    // The scrim signal is dispatched before the CrazyDave signal, so a scrim tap
                    // also counts as a CrazyDave tap.
                    ScrimHoleObjectClickedSignal scrimHoleObjectClickedSignal = InjectionBinder.GetInstance<ScrimHoleObjectClickedSignal>();
                    scrimHoleObjectClickedSignal.Dispatch();
                    CrazyDaveTappedSignal crazyDaveTappedSignal = InjectionBinder.GetInstance<CrazyDaveTappedSignal>();
                    crazyDaveTappedSignal.Dispatch();
                    pass = true;
                }
                else if(request.RenderInfo.ToLower() == "inputnotifier")
                {
                    InputNotifier inputNotifier = InjectionBinder.GetInstance<InputNotifier>();
                    if (inputNotifier != null)
                    {
                        inputNotifier.SendInputStartNotification();
                        pass = true;
                    }
                    else
                    {
                        responseMessage.ResponseMessage.Result = "Fail";
                        responseMessage.ResponseMessage.ResultMessage = "InputNotifier is null";
                    }
                }
                else if (point != null)
                {
                    //Normal tap
                    if (EventSystem.current != null)
                    {
                        List<RaycastResult> hits = new List<RaycastResult>();
                        PointerEventData pointerEvent = GetPointerEvent(point);

                        // Hits come back in the order RaycastAll gives them, and only the first
                        // with a matching id is tapped, because the loop breaks.
                        EventSystem.current.RaycastAll(pointerEvent, hits);

                        foreach (var hit in hits)
                        {
                            if (hit.gameObject != null && AutomationGameObjectUtils.GetId(hit.gameObject) == request.Id)
                            {
                                TapGameObject(hit.gameObject, pointerEvent);
                                pass = true;
                                break;
                            }
                        }

                        hits.Clear();
                    }

                    //Brute force tap uses this case
                    if (pass == false)
                    {
                        ArrayList gameObjects = AutomationGameObjectUtils.GetGameObjects();
                        foreach (GameObject currGameObject in gameObjects)
                        {
                            if (currGameObject != null && currGameObject.activeInHierarchy && AutomationGameObjectUtils.GetId(currGameObject) == request.Id)
                            {

                                //TapGesture tap
                                if (Math.Abs(currGameObject.transform.position.x - (float)request.X) <= TOLERANCE
                                    && Math.Abs(currGameObject.transform.position.y - (float)request.Y) <= TOLERANCE)
                                {
                                    if (currGameObject.GetComponent<TapGesture>() != null
                                        || currGameObject.GetComponent<PressGesture>() != null)
                                    {
                                        // The gesture path injects a touch into TouchScript at the
                                        // screen point. Update runs after both the begin and the
                                        // end so each is processed in order within this call.
                                        // Objects that have neither a gesture nor a Button or
                                        // Toggle are skipped without setting pass.
                                        TouchManagerInstance tm = (TouchManagerInstance)TouchManager.Instance;
                                        var touch = tm.INTERNAL_BeginTouch(point.Value);
                                        tm.Update();
                                        tm.INTERNAL_EndTouch(touch.Id);
                                        tm.Update();
                                        pass = true;
                                    }
                                    else if (currGameObject.GetComponent<Button>() != null
                                            || currGameObject.GetComponent<Toggle>() != null)
                                    {
                                        // The point is recomputed from the same request fields
                                        // before the UI event is built.
                                        point = AutomationGameObjectUtils.GetPoint(request.RenderInfo, request.X, request.Y, request.Z);
                                        PointerEventData pointerEvent = GetPointerEvent(point);
                                        TapGameObject(currGameObject, pointerEvent);
                                        Debug.Log("Brute force tap on GameObject: " + currGameObject.name);
                                        pass = true;
                                    }
                                }
                            }
                        }
                    }

                }
                else
                {
                    responseMessage.ResponseMessage.Result = "Fail";
                    responseMessage.ResponseMessage.ResultMessage = "Unable to get Vector2 point";
                }
            }
            catch (Exception ex)
            {
                responseMessage.ResponseMessage.Result = "Fail";
                responseMessage.ResponseMessage.ResultMessage = "Exception Type: " + ex.GetType() + "\nException Message:" + ex.Message + "\nStack Trace:\n" + ex.StackTrace;
            }

            // Result is written here last, so a successful branch overrides nothing except Result.
            // A failure with no message gets the generic text.
            if (pass == false)
            {
                responseMessage.ResponseMessage.Result = "Fail";
                if (string.IsNullOrEmpty(responseMessage.ResponseMessage.ResultMessage))
                {
                    responseMessage.ResponseMessage.ResultMessage = "Unable to inputNotifier tap, raycast tap, brute force tap, or TapGesture tap";
                }
            }
            else
            {
                responseMessage.ResponseMessage.Result = "Pass";
            }

            return ConvertResponse(responseMessage);
        }

        /// <summary>
        /// The target is first resolved to itself or its nearest ancestor with a ScrollRect or
        /// Button. If that object is a ScrollRect, an AutomationTapBehavior is added to the first
        /// automation object to press and release on it over a coroutine. Otherwise the click goes
        /// to the original object, even when the Button found is an ancestor.
        /// </summary>
        private void TapGameObject(GameObject targetGameObject, PointerEventData pointerEvent)
        {
            GameObject parentTarget = FindParentTarget(targetGameObject);
            if (parentTarget != null && parentTarget.GetComponent<ScrollRect>() != null)
            {
                GameObject automationManager = AutomationGameObjectUtils.GetFirstGameObject();
                AutomationTapBehavior componentContainer = automationManager.AddComponent<AutomationTapBehavior>();
                componentContainer.Tap(parentTarget, pointerEvent);
            }
            else
            {
                ExecuteEvents.Execute<IPointerClickHandler>(targetGameObject, pointerEvent, ExecuteEvents.pointerClickHandler);
            }
        }

        /// <summary>
        /// When the point is null the event keeps its default position. Both callers only reach
        /// here with a non-null point.
        /// </summary>
        private static PointerEventData GetPointerEvent(Vector2? point)
        {
            PointerEventData retVal = new PointerEventData(EventSystem.current);
            if (point != null)
            {
                retVal.position = point.Value;
                retVal.pointerId = -1; //Monocle tap global ID
                retVal.pressPosition = point.Value; //Helps in list scrolling
            }
            return retVal;
        }

        private IDictionary<string, object> ConvertResponse(AutomationResponseContainerGeneric responseMessage)
        {
            IDictionary<string, object> jsonDataDict = null;
            if (responseMessage != null)
            {
                jsonDataDict = AutomationObjectParser.ToJsonDictionary(responseMessage);
            }
            return jsonDataDict;
        }

        //List scrolling uses this case
        private GameObject FindParentTarget(GameObject target)
        {
            GameObject retVal = null;

            if (target.GetComponent<ScrollRect>() != null
                || target.GetComponent<Button>() != null)
            {
                retVal = target;
            }
            else if (target.transform != null && target.transform.parent != null)
            {
                if (target.transform.parent.gameObject.GetComponent<ScrollRect>() != null
                    || target.transform.parent.gameObject.GetComponent<Button>() != null)
                {
                    retVal = target.transform.parent.gameObject;
                }
                else
                {
                    retVal = FindParentTarget(target.transform.parent.gameObject);
                }
            }

            return retVal;
        }
    }
}
