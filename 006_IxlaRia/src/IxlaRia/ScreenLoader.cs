/*
 * Loads prefab views by resource path, places them under the root or a given parent, localizes
 * their texts and returns the requested View component. Screen views loaded through LoadScreenView
 * are also kept in a list and announced through ScreenViewLoadedSignal. They leave the list when
 * their closed signal fires. SetRoot must be called before any load made without a parent.
 */
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace IxlaRia
{
    public class ScreenLoader : IScreenLoader
    {
        private GameObject root;
        /// <summary>
        /// Open screen views; entries leave through HandleScreenClosed or are dropped in
        /// CloseAllScreenViews.
        /// </summary>
        private List<ScreenView> screenViews = new List<ScreenView>();

        [Inject]
        public IResourceLoader Loader { get; set; }
        
        [Inject]
        public ILocalizer Localizer { get; set; }
        
        [Inject]
        public ScreenViewLoadedSignal ScreenViewLoadedSignal { get; set; }

        public void SetRoot(GameObject rootGO)
        {
            root = rootGO;
        }

        public GameObject RootGameObject() {
            return root;
        }

        public T LoadView<T>(string fullPath, GameObject parent = null) where T : View
        {
            GameObject template = (GameObject)Loader.LoadResource(fullPath);
            if (template != null)
            {
                GameObject instance = Loader.InstantiatePrefab(template);
                // A missing parent falls back to the root set by SetRoot.
                if(parent == null) {
                    parent = root;
                }
                // Passing false keeps the prefab's local position, rotation and scale relative to
                // the new parent.
                instance.transform.SetParent(parent.transform, false);

                // Localizes after parenting and before returning, so the caller never sees
                // untranslated keys.
                Localizer.UpdateLocalizedStrings(instance);
                return instance.GetComponent<T>();
            }
            return null;
        }

        public T LoadScreenView<T>(string fullPath) where T : ScreenView
        {
            T screenView = LoadView<T>(fullPath);
            // This listener removes views that close on their own, keeping the list in step with
            // them.
            screenView.OnViewClosedSignal.AddListener(() =>
            {
                HandleScreenClosed(screenView);
            });
            screenViews.Add(screenView);
            // Dispatched after tracking, so listeners already see the view counted by
            // AreScreenViewsOpen.
            ScreenViewLoadedSignal.Dispatch(screenView);
            return screenView;
        }

        private void HandleScreenClosed(ScreenView screenView)
        {
            screenViews.Remove(screenView);
        }
        
        public void CloseAllScreenViews() {
            // Cleared before closing because each close dispatches OnViewClosedSignal, whose
            // listener removes from screenViews while this loop works on the copy.
            List<ScreenView> screenViewsCopy = new List<ScreenView>(screenViews);
            screenViews.Clear();
            
            // Walks backward so RemoveAt does not shift entries still to be visited. Example: with
            // [A, B, C] and B refusing a force close, A and C close and screenViews ends as [B].
            for (int i = screenViewsCopy.Count-1; i >= 0; i--) {
                ScreenView screenView = screenViewsCopy[i];
                if (screenView != null) {
                    if (screenView.CanForceClose()) {
                        screenView.CloseImmediately();
                        screenViewsCopy.RemoveAt(i);
                    }
                } else {
                    // Unity's null check also matches destroyed views, which are dropped from
                    // tracking.
                    IxlaRiaLog.LogWarning("=> CloseAllScreenViews - a null screen view was encountered!");
                    screenViewsCopy.RemoveAt(i);
                }
            }
            // Puts back only the views that refused a force close.
            screenViews.AddRange(screenViewsCopy);
        }

        public bool AreScreenViewsOpen()
        {
            return screenViews.Count > 0;
        }

        public List<GameObject> GetScreenGameObjects() {
            List<GameObject> gameObjects = new List<GameObject>();
            for (int i = 0; i < screenViews.Count; i++) {
                GameObject gameObject = screenViews[i].gameObject;
                // Returns only views whose own active flag is set.
                if (gameObject != null && gameObject.activeSelf) {
                    gameObjects.Add(gameObject);
                }
            }
            return gameObjects;
        }
    }
}
