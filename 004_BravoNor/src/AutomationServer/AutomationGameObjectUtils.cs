/*
 * Static helpers that let the automation server read the running Unity scene. GetGameObjects
 * flattens every root and its descendants into one list, through the static GameObjects list that
 * it resets and GetChildren fills. GetBaseContext and GetAppContext find framework contexts by
 * looking for root components. GetBaseContext also searches depth-first under each object.
 * GetPoint maps a position to a screen point from a render-info string in the forms built by the
 * hierarchy handler's GetRenderInfo, such as "camera:Name", "scaler", "scaler:uiscale" or
 * "worldspace". Nothing depends on instance state, and the constructor does no work.
 */
using System.Collections;
using BravoNor.Common;
using strange.extensions.context.impl;
using UnityEngine;
using UnityEngine.UI;
namespace BravoNor.AutomationServer
{
    public class AutomationGameObjectUtils
    {
        /// <summary>
        /// Result buffer shared by GetGameObjects and GetChildren. Each GetGameObjects call assigns
        /// a new list, so a list returned earlier is not emptied by a later call.
        /// </summary>
        private static ArrayList GameObjects;

        public AutomationGameObjectUtils ()
        {
        }
        /// <summary>
        /// True as soon as g carries at least one component of a type from UIComponentList. For
        /// example, an object holding only a Text counts, while one holding only a Canvas does not.
        /// </summary>
        public static bool IsGuiElement (GameObject g)
        {
            bool isUiElement = false;
            foreach (System.Type component in UIComponentList())
            {
                Component[] foundComponents = g.GetComponents(component);
                if (foundComponents != null && foundComponents.Length > 0)
                {
                    isUiElement = true;
                    break;
                }
            }

            return isUiElement;
        }
        /// <summary>
        /// Only parentless objects are taken from FindObjectsOfType. Each root is added before its
        /// descendants, so root A with child B and grandchild C yields A, B, C before the next
        /// root.
        /// </summary>
        public static ArrayList GetGameObjects ()
        {
            GameObjects = new ArrayList ();
            Object[] gOs = Object.FindObjectsOfType (typeof(GameObject));

            foreach (Object obj in gOs)
            {
                GameObject g = (GameObject)obj;
                if (g.transform.parent == null)
                {
                    GameObjects.Add(g);
                    GetChildren(g);
                }
            }
            return GameObjects;
        }
        /// <summary>
        /// Returns element 0 of FindObjectsOfType, in whatever order that call gives, or null when
        /// the scene yields no objects.
        /// </summary>
        public static GameObject GetFirstGameObject ()
        {
            GameObject firstGameObject = null;
            Object[] gOs = Object.FindObjectsOfType (typeof(GameObject));
            if (gOs != null && gOs.Length > 0)
            {
                firstGameObject = (GameObject)gOs [0];
            }
            return firstGameObject;
        }

        /// <summary>
        /// Pre-order recursion in transform child index order: each child is appended before its
        /// own children. It writes only into GameObjects, so GetGameObjects must have created that
        /// list first.
        /// </summary>
        private static void GetChildren (GameObject parent)
        {
            if (parent.transform.childCount > 0)
            {
                for (int i = 0; i < parent.transform.childCount; i++)
                {
                    GameObject child = parent.transform.GetChild(i).gameObject;
                    GameObjects.Add(child);
                    GetChildren(child);
                }
            }
        }

        /// <summary>
        /// Falls back to the object name. When an AutomationFindable component is present, its
        /// AutomationId replaces the name even if that value is empty.
        /// </summary>
        public static string GetId (GameObject gameObject)
        {
            string id = gameObject.name;
            if (gameObject.GetComponent<AutomationFindable>() != null)
            {
                AutomationFindable automationFindable = gameObject.GetComponent<AutomationFindable>();
                id = automationFindable.AutomationId;
            }
            return id;
        }

        /// <summary>
        /// Built fresh on each call. IsGuiElement walks it in this order and stops at the first
        /// type found on the object.
        /// </summary>
        private static ArrayList UIComponentList()
        {
            ArrayList retList = new ArrayList();
            retList.Add(typeof(Button));
            retList.Add(typeof(Image));
            retList.Add(typeof(InputField));
            retList.Add(typeof(Slider));
            retList.Add(typeof(Text));
            return retList;
        }

        /// <summary>
        /// Returns the context of the first game root found, looking at each object and then down
        /// its children; null when no game root exists.
        /// </summary>
        public static BaseContext GetBaseContext()
        {
            BaseContext baseContext = null;
            Object[] gameObjects = Object.FindObjectsOfType(typeof(GameObject));
            foreach (Object currentObject in gameObjects)
            {
                GameObject gameObject = (GameObject)currentObject;
                if (GetGameRoot(gameObject) != null)
                {
                    ContextView gameRoot = GetGameRoot(gameObject);
                    // A game root whose context is null does not stop the search, because only a
                    // non-null context breaks the loop.
                    baseContext = (BaseContext) gameRoot.context;
                }
                else
                {
                    // Without a root on the object itself, its whole subtree is searched.
                    // FindObjectsOfType also returns those descendants, so they may be examined
                    // again later in the outer loop.
                    baseContext = SearchChildrenForBaseContext(gameObject);
                }
                if (baseContext != null)
                {
                    break;
                }
            }
            return baseContext;
        }

        /// <summary>
        /// The root of a match on the object: a game, PvP game or game test root
        /// (BaseGameRoot), or the automated game's root; null when it holds none.
        /// </summary>
        private static ContextView GetGameRoot(GameObject gameObject)
        {
            ContextView gameRoot = gameObject.GetComponent<BravoNor.Game.BaseGameRoot>();
            if (gameRoot == null)
            {
                gameRoot = gameObject.GetComponent<BravoNor.Cheats.Automation.AutomatedGamePlayerRoot>();
            }
            return gameRoot;
        }

        /// <summary>
        /// Depth-first search under parent that stops at the first non-null game root context.
        /// </summary>
        private static BaseContext SearchChildrenForBaseContext(GameObject parent)
        {
            BaseContext baseContext = null;
            if (parent.transform.childCount > 0)
            {
                for (int i = 0; i < parent.transform.childCount; i++)
                {
                    GameObject childGameObject = parent.transform.GetChild(i).gameObject;
                    // A child that holds a root is not descended into, even when that root's
                    // context is null; only children without a root are searched further.
                    if (GetGameRoot(childGameObject) != null)
                    {
                        ContextView gameRoot = GetGameRoot(childGameObject);
                        baseContext = (BaseContext) gameRoot.context;
                    }
                    else
                    {
                        baseContext = SearchChildrenForBaseContext(childGameObject);
                    }
                    if (baseContext != null)
                    {
                        break;
                    }
                }
            }
            return baseContext;
        }
        /// <summary>
        /// Returns the AppContext of the AppRoot on the object named ApplicationRoot.
        /// GameObject.Find returns only active objects, so a missing or inactive ApplicationRoot,
        /// or one without AppRoot, gives null.
        /// </summary>
        public static BravoNor.Application.AppContext GetAppContext()
        {
            BravoNor.Application.AppContext appContext = null;
            GameObject appRoot;
            appRoot = GameObject.Find("ApplicationRoot");
            if (appRoot != null)
            {
                if (appRoot.GetComponent<BravoNor.Application.AppRoot>() != null)
                {
                    BravoNor.Application.AppRoot gameRoot = appRoot.GetComponent<BravoNor.Application.AppRoot>();
                    appContext = (BravoNor.Application.AppContext) gameRoot.context;
                }
            }
            return appContext;
        }

        /// <summary>
        /// Converts a position to screen coordinates chosen by renderInfo, whose prefix is matched
        /// case-insensitively. The result is null when no camera is found or the prefix is not
        /// recognised. Example: "worldspace:UICam" with (1, 2, 3) projects through the camera named
        /// UICam, while an empty renderInfo projects through the default camera.
        /// </summary>
        public static Vector2? GetPoint(string renderInfo, float positionX, float positionY, float positionZ)
        {
            Vector3 vp = new Vector3(positionX, positionY, positionZ);
            Vector2? v2;
            v2 = null;
            if (!string.IsNullOrEmpty(renderInfo))
            {
                // Attempt to determine the location of the object on the screen based on where it renders
                // Canvas.renderModes: ScreenSpaceOverlay=0, ScreenSpaceCamera=1, WorldSpace=2
                if (renderInfo.ToLower().StartsWith("scaler"))
                {
                    // With scale-with-screen-size, x and y are returned unchanged and z is
                    // dropped, so (120, 40, 0) gives (120, 40).
                    if (renderInfo.ToLower() == "scaler:uiscale")
                    {
                        v2 = (Vector2)vp;
                    }
                    else
                    {
                        // Any other value starting with "scaler", including plain "scaler", goes
                        // through RectTransformUtility with no camera.
                        v2 = RectTransformUtility.WorldToScreenPoint(null, vp);
                    }
                }
                else if (renderInfo.ToLower().StartsWith("worldspace"))
                {
                    Camera camera;
                    // Only the prefix test uses ToLower, so the camera name keeps its original
                    // case. A name that matches no camera leaves the result null instead of
                    // falling back to the default camera.
                    if (renderInfo.Contains(":"))
                    {
                        camera = GetCamera(GetCameraNameFromRenderInfo(renderInfo));
                    }
                    else
                    {
                        // Camera.current is consulted only when Camera.main is null.
                        camera = Camera.main ?? Camera.current;
                    }
                    if (camera != null)
                    {
                        v2 = (Vector2)camera.WorldToScreenPoint(vp);
                    }
                }
                else if (renderInfo.ToLower().StartsWith("camera:"))
                {
                    // The "camera:" prefix guarantees a colon, so the camera name is whatever
                    // follows the first colon.
                    Camera camera = GetCamera(GetCameraNameFromRenderInfo(renderInfo));
                    if (camera != null)
                    {
                        v2 = (Vector2)camera.WorldToScreenPoint(vp);
                    }
                }
            }
            else
            {
                // use the default camera if we can't determin the render space of the object
                Camera camera = Camera.main ?? Camera.current;
                if (camera != null)
                {
                    v2 = (Vector2)camera.WorldToScreenPoint(vp);
                }
            }
            return v2;
        }

        /// <summary>
        /// Returns the first camera in Camera.allCameras whose name matches exactly, or null.
        /// Camera.allCameras lists only enabled cameras, so a disabled camera with that name is not
        /// found.
        /// </summary>
        private static Camera GetCamera(string cameraName)
        {
            Camera camera = null;
            foreach (Camera c in Camera.allCameras)
            {
                if (c.name == cameraName)
                {
                    camera = c;
                    break;
                }
            }
            return camera;
        }

        /// <summary>
        /// Returns the text after the first colon, or empty when there is no colon or the colon is
        /// the last character. For example, "camera:Main" gives "Main" and "worldspace:" gives
        /// empty.
        /// </summary>
        private static string GetCameraNameFromRenderInfo(string renderInfo)
        {
            return renderInfo.Contains(":") 
                             ? renderInfo.IndexOf(":", System.StringComparison.Ordinal) + 1 > renderInfo.Length - 1
                                                               ? string.Empty
                                                               : renderInfo.Substring(renderInfo.IndexOf(":", System.StringComparison.Ordinal) + 1)
                             : string.Empty;
        }
    }
}
