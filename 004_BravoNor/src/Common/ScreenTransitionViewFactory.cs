/*
 * Keeps a registry of screen transition views by key and hands them out. When a key has no view,
 * one shared synchronous view is returned instead. MapDefaultTransitions must run first. It
 * instantiates the two default transitions under the context view at once, but only records the
 * versus-style transition as a prefab path tied to five screen names. LoadSpecializedTransitions
 * instantiates that prefab on demand. UnloadSpecializedTransitions destroys it when leaving such a
 * screen for one that does not share its transition key.
 */
using System.Collections.Generic;
using BravoNor.UI;
using strange.extensions.context.api;
using UnityEngine;

namespace BravoNor.Common
{
    public class ScreenTransitionViewFactory
	{
        [Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject          ContextView            { private get; set; }
		
        [Inject]
		public ResourceInstantiator      ResourceLoader         { private get; set; }
        
        [Inject]
		public ObjectLifecycleManager    ResourceDestroyer         { private get; set; }

		//-----------------------
		private readonly Dictionary<string, ScreenTransitionView> ViewMap = new Dictionary<string, ScreenTransitionView>();
		/// <summary>
		/// Maps a transition key to a prefab path, for views that are instantiated on demand rather
		/// than during MapDefaultTransitions.
		/// </summary>
		private readonly Dictionary<string, string> SpecializedViewMap = new Dictionary<string, string>();
        /// <summary>
        /// Maps a screen name to a transition key; several screens may share one key and therefore
        /// one view instance.
        /// </summary>
        private readonly Dictionary<string, string> SpecializedTransitionMap = new Dictionary<string, string>();
        /// <summary>
        /// GetView returns this for any key with no loaded view, so callers of GetView never
        /// receive null.
        /// </summary>
        private readonly ScreenTransitionView SynchronousScreenTransitionView = new SynchronousScreenTransitionView();

        //-----------------------
        public void MapDefaultTransitions()
		{
            MapView("FadeToBlack",             "Bootstrap/DefaultScreenTransition");
            MapView("FadeToBlackWithLoader", "Bootstrap/ScreenTransitionWithLoader");

            MapSpecializedView("VersusScreen", "Prefabs/UI/VersusScreen");

            MapSpecializedTransitions("PlantProgression", "VersusScreen");
            MapSpecializedTransitions("ZombieProgression", "VersusScreen");
            MapSpecializedTransitions("ProgressionNarrative", "VersusScreen");
            MapSpecializedTransitions("PvpModeSelect", "VersusScreen");
            MapSpecializedTransitions("ChallengeHoldingTank", "VersusScreen");
        }

        //-----------------------
        private void MapView(string key, string prefab)
        {
            // The prefab is instantiated under the context view. If its root has no
            // ScreenTransitionView, null is stored and GetView falls back to the synchronous view
            // for that key.
            GameObject viewRoot = ResourceLoader.InstantiatePrefabWithoutContextAdd(prefab, ContextView);
            ViewMap[key] = viewRoot.GetComponent<ScreenTransitionView>();
        }

        //-----------------------
        private void MapSpecializedView(string key, string prefab)
        {
            SpecializedViewMap[key] = prefab;
        }

        //-----------------------
        private void MapSpecializedTransitions(string screenName, string transitionKey)
        {
            SpecializedTransitionMap[screenName] = transitionKey;
        }

        //-----------------------
        public ScreenTransitionView GetView(string type)
        {
			ScreenTransitionView result;
			// TryGetValue leaves result null when the key is absent, and the check below treats
			// that the same as a stored null.
			ViewMap.TryGetValue(type, out result);

            if (result == null)
            {
                result = SynchronousScreenTransitionView;
            }

			return result;
		}
        
        //-----------------------
        public void LoadSpecializedTransitions(string screenName)
        {
            string key;
            SpecializedTransitionMap.TryGetValue(screenName, out key);
            // Screens with no specialized mapping return here and leave the registry untouched.
            if (string.IsNullOrEmpty(key))
            {
                return;
            }
                
            string prefab;
            SpecializedViewMap.TryGetValue(key, out prefab);
            if (string.IsNullOrEmpty(prefab))
            {
                return;
            }

            ScreenTransitionView view;
            ViewMap.TryGetValue(key, out view);
            // Loading happens once per key. PlantProgression and then ZombieProgression both
            // resolve to VersusScreen, so the second call finds the view already present and
            // instantiates nothing.
            if (view == null)
            {
                MapView(key, prefab);
            }
        }

        //-----------------------
        public virtual void UnloadSpecializedTransitions(string currentScreenName, string nextScreenName)
        {
            string key;
            SpecializedTransitionMap.TryGetValue(currentScreenName, out key);
            if (string.IsNullOrEmpty(key))
            {
                return;
            }
                
            string nextKey;
            SpecializedTransitionMap.TryGetValue(nextScreenName, out nextKey);
                
            ScreenTransitionView view;
            ViewMap.TryGetValue(key, out view);
            // The view is kept when the next screen shares the key, as in PlantProgression to
            // PvpModeSelect. Leaving PlantProgression for an unmapped screen gives nextKey null,
            // which differs from VersusScreen, so the view is destroyed.
            if (view == null || nextKey == key)
            {
                return;
            }

            // The cast requires the stored view to be a MonoBehaviour. Removing the entry lets a
            // later LoadSpecializedTransitions instantiate the view again; unused assets are
            // released afterwards.
            ResourceDestroyer.Destroy(((MonoBehaviour)view).gameObject);
            ViewMap.Remove(key);
            ResourceLoader.UnloadUnusedAssets();
        }
    }
}
