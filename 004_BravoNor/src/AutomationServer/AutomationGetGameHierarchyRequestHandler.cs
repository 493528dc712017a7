/*
 * Builds a tree of the scene's active objects and returns it as a JSON-ready dictionary.
 * GetSceneGameObjects takes each parentless object from FindObjectsOfType. GetChildren recurses
 * through transforms and passes down each level's render-info string and nearest ScreenRoot, so
 * descendants inherit them. GetRenderInfo derives that string from a Canvas, in the forms
 * AutomationGameObjectUtils.GetPoint reads. Any failure drops the whole list and reports "Fail"
 * with the message and stack trace.
 */
using System.Collections.Generic;
using BravoNor.Common;
using UnityEngine;
namespace BravoNor.AutomationServer
{
	public class AutomationGetGameHierarchyRequestHandler
	{
		public AutomationGetGameHierarchyRequestHandler ()
		{
		}
		
		public IDictionary<string, object> HandleRequest()
		{
			AutomationGetGameHierarchyResponseContainer responseMessage = GetSceneGameObjects();
			return ConvertResponse(responseMessage);
		}
		
		private AutomationGetGameHierarchyResponseContainer GetSceneGameObjects ()
		{
            AutomationGetGameHierarchyResponseContainer responseMessage = new AutomationGetGameHierarchyResponseContainer(new AutomationGetGameHierarchyResponse(AutomationRequestType.GetMessageHierarchy));
            responseMessage.ResponseMessage.JsonGameObjectList = new List<AutomationJsonGameObject>();

			try
			{
                // Looked up once and handed to every node, so all entries share one context, which
                // is null when no game root exists.
                BaseContext baseContext = AutomationGameObjectUtils.GetBaseContext();
                Object[] gOs = Object.FindObjectsOfType(typeof(GameObject));

                foreach (Object obj in gOs)
                {
                    GameObject g = (GameObject)obj;

                    // Do not send in-active objects, this saves a lot of time but could be a problem in the future
                    if (!g.activeInHierarchy)
                        continue;

                    string renderInfo = GetRenderInfo(g);
                    ScreenRoot screenRoot = g.GetComponent <ScreenRoot>();
                    // A root is interactive unless its own ScreenRoot says otherwise; roots
                    // inherit nothing.
                    bool interactive = screenRoot == null || screenRoot.Interactive;
                    // A node is built for every active object, but only parentless ones are kept
                    // here. All others enter the tree once, through their root's GetChildren walk.
                    AutomationJsonGameObject t = new AutomationJsonGameObject(g, renderInfo, baseContext, interactive);
                    if (g.transform.parent == null)
                    {
                        t.Children = GetChildren(g, renderInfo, baseContext, screenRoot);
                        responseMessage.ResponseMessage.JsonGameObjectList.Add(t);
                    }
                }
                responseMessage.ResponseMessage.Result = "Pass";
			}
			catch (System.Exception exception)
			{
                // The partial tree is discarded on failure, so the response carries a null list
                // instead of incomplete data.
                responseMessage.ResponseMessage.JsonGameObjectList = null;
				responseMessage.ResponseMessage.Result = "Fail";
                responseMessage.ResponseMessage.ResultMessage = exception.Message + "\n" + exception.StackTrace;
			}
			return responseMessage;
		}

        private IDictionary<string, object> ConvertResponse(AutomationGetGameHierarchyResponseContainer responseMessage)
		{
			IDictionary<string, object> responseMessageAsDictionary = null;
			if(responseMessage!=null)
			{
				responseMessageAsDictionary = AutomationObjectParser.ToJsonDictionary(responseMessage);
			}
			return responseMessageAsDictionary;
		}

        /// <summary>
        /// Depth-first copy of the parent's active children in child index order. An inactive child
        /// is skipped together with its whole subtree.
        /// </summary>
        private List<AutomationJsonGameObject> GetChildren(GameObject parent, string parentRenderInfo, BaseContext baseContext, ScreenRoot parentScreenRoot)
        {
            List<AutomationJsonGameObject> ret = new List<AutomationJsonGameObject>();
            if (parent.transform.childCount > 0)
            {
                for (int i = 0; i < parent.transform.childCount; i++)
                {
                    GameObject child = parent.transform.GetChild(i).gameObject;

                    // Do not send in-active objects, this saves a lot of time but could be a problem in the future
                    if (!child.activeInHierarchy)
                        continue;

                    string renderInfo = GetRenderInfo(child);
                    ScreenRoot screenRoot = child.GetComponent<ScreenRoot>();
                    // A child without render info of its own inherits the parent's effective
                    // value. For example, a button under a "scaler:uiscale" canvas reports that
                    // canvas's value.
                    string rendInfo = string.IsNullOrEmpty(renderInfo) ? parentRenderInfo : renderInfo;
                    // The nearest ScreenRoot on the path decides interactivity. If a root's
                    // ScreenRoot has Interactive false, a child with no ScreenRoot is reported
                    // non-interactive, while a child's own ScreenRoot overrides its parent's.
                    var s = screenRoot ?? parentScreenRoot;
                    var interactive = s == null || s.Interactive;
                    AutomationJsonGameObject t = new AutomationJsonGameObject(child, rendInfo, baseContext, interactive);
                    t.Children = GetChildren(child, rendInfo, baseContext, s);
                    ret.Add(t);
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns empty for objects without a Canvas and for a screen-space-camera canvas without
        /// a worldCamera, which lets GetChildren substitute the parent's value. A world-space
        /// canvas without a camera still gives "worldspace", which GetPoint resolves to the default
        /// camera.
        /// </summary>
        private string GetRenderInfo(GameObject gameObject)
        {
            string ret = string.Empty;
            if (gameObject.GetComponent<Canvas>() != null)
            {
                Canvas canvas = gameObject.GetComponent<Canvas>();
                if (canvas != null && canvas.renderMode == RenderMode.ScreenSpaceCamera)
                {
                    ret = canvas.worldCamera != null ? "camera:" + canvas.worldCamera.name : string.Empty;
                }
                else if (canvas != null && canvas.renderMode == RenderMode.ScreenSpaceOverlay)
                {
                    // Only a CanvasScaler in ScaleWithScreenSize mode yields "scaler:uiscale"; any
                    // other scaler mode, or no scaler at all, gives "scaler".
                    ret = (gameObject.GetComponent<UnityEngine.UI.CanvasScaler>() != null 
                           && gameObject.GetComponent<UnityEngine.UI.CanvasScaler>().uiScaleMode == UnityEngine.UI.CanvasScaler.ScaleMode.ScaleWithScreenSize)
                                                   ? "scaler:uiscale" : "scaler";
                }
                else if (canvas != null && canvas.renderMode == RenderMode.WorldSpace)
                {
                    ret = canvas.worldCamera != null ? "worldspace:" + canvas.worldCamera.name : "worldspace";
                }
            }

            return ret;
        }
	}
}
