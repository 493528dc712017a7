/*
 * After each tutorial prefab is instantiated, copies this screen's base screen name and dismissal
 * signal onto the prefab's OverlayTutorialView, where OverlayTutorialViewMediator later reads
 * them.
 */
using BravoNor.Common;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.Tutorial
{
    public class OverlayTutorialLoadableScreen : PrefabListLoadableScreen
    {
        public string BaseScreenName;
        public Signal OnTutorialDismissed;

        protected override void PrefabInstantiated(string prefabPath, GameObject instantiatedObject)
        {
            // The prefab must carry an OverlayTutorialView; otherwise GetComponent returns null
            // and this assignment throws.
            instantiatedObject.GetComponent<OverlayTutorialView>().BaseScreenName = BaseScreenName;
            instantiatedObject.GetComponent<OverlayTutorialView>().TutorialDismissedSignal = OnTutorialDismissed;
        }
    }
}
