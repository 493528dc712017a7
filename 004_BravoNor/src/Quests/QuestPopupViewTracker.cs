/*
 * Holds the load state of one quest popup: its prefab load request, a callback for when the prefab
 * has loaded, and flags for the popup's kind.
 */
using System;

namespace BravoNor.Quests
{    
    public class QuestPopupViewTracker
    {
        public ResourceLoadRequest PrefabLoadRequest;
        public Action OnPrefabLoaded = delegate { };
        public QuestPopupView View;
        public bool IsCompletion;
        public bool IsTimeToReward;

        /// <summary>
        /// A view counts as still loading for as long as View is null.
        /// </summary>
        public bool IsViewLoading()
        {
            return null == View;
        }
    }
}
