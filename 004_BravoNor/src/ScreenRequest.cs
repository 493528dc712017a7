/*
 * Tracks one screen's load state around its LoadableScreen. It owns a root object under the
 * context view, lets the screen load into that root either blocking or as a coroutine, toggles
 * input on it and destroys it. NeedsToLoad becomes false when either load starts and true again on
 * Destroy, so a destroyed request can be loaded again with a new root.
 */
namespace BravoNor
{
    using BravoNor.Common;
    using System;
    using System.Collections;
    using TouchScript.Layers;
    using UnityEngine;

    public class ScreenRequest
    {
        private const string ROOT_OBJECT_NAME = "ScreenRoot";

        public LoadableScreen Request;
        public GameObject RootGameObject;
        public string Name;
        public GameObject ContextView;

        public bool NeedsToLoad = true;
        public bool HasFade = true;

        public void CreateRootGameObject(string screenName)
        {
            // ContextView must be set first. The constructor name is replaced at once by the
            // screen name, and the root starts fully transparent through a CanvasGroup alpha of 0.
            GameObject go = new GameObject(ROOT_OBJECT_NAME);
            go.name = screenName;
            go.AddComponent<ScreenRoot>();
            CanvasGroup group = go.AddComponent<CanvasGroup>();
            group.alpha = 0;
            go.transform.parent = ContextView.transform;
            RootGameObject = go;
        }

        public IEnumerator LoadScreenAsync(ResourceInstantiator loader, Action callback)
        {
            // The flag is cleared before the root exists or loading finishes, so it marks a load
            // as started, not as completed.
            NeedsToLoad = false;
            if (RootGameObject == null)
            {
                this.CreateRootGameObject(Name);
            }
            // The enumerator comes back from the screen without being run here; the caller has to
            // drive it, for example as a coroutine.
            return this.Request.LoadScreenAsync(loader, RootGameObject, callback);
        }

        public virtual void LoadScreen(ResourceInstantiator loader)
        {
            NeedsToLoad = false;
            if (RootGameObject == null)
            {
                this.CreateRootGameObject(Name);
            }
            this.Request.LoadScreenBlocking(loader, RootGameObject);
        }

        public void Destroy()
        {
            if (RootGameObject != null)
            {
                // OnDestroy runs only when a root exists, and it runs before the object is
                // destroyed.
                Request.OnDestroy();
                UnityEngine.Object.Destroy(RootGameObject);
                RootGameObject = null;
            }
            NeedsToLoad = true;
        }

        public virtual void SetIsInteractive(bool isInteractive)
        {
            if (null != RootGameObject)
            {
                RootGameObject.GetComponent<ScreenRoot>().Interactive = isInteractive;
                RootGameObject.GetComponent<CanvasGroup>().interactable = isInteractive;
                RootGameObject.GetComponent<CanvasGroup>().blocksRaycasts = isInteractive;

                // TouchScript camera input is turned on only if the screen wants it and is
                // becoming interactive. Disabling a screen therefore turns it off whenever the
                // main camera has a CameraLayer.
                bool shouldWantTouchScript = Request.WantsTouchScript() && isInteractive;

                if (Camera.main.GetComponent<CameraLayer>() != null)
                {
                    Camera.main.GetComponent<CameraLayer>().enabled = shouldWantTouchScript;
                }

                if (isInteractive)
                {
                    Request.OnScreenInteractive();
                }
            }
        }

        public override string ToString()
        {
            return string.Format("ScreenRequest[ HasFade: {0}, Name: {1}, NeedsToLoad: {2}, Request: {3} ]",
                                 HasFade, Name, NeedsToLoad, Request);
        }
    }
}
