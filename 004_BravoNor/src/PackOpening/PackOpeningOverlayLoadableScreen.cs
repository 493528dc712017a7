/*
 * Loads the pack-opening overlay prefabs and passes this screen's Config to each instantiated
 * prefab.
 */
using UnityEngine;

namespace BravoNor.PackOpening
{
    public class PackOpeningOverlayLoadableScreen : Common.PrefabListLoadableScreen
    {
        public PackOpeningScreenConfig Config;

        protected override void PrefabInstantiated(string prefabPath, GameObject instantiatedObject)
        {
            // Each listed prefab must carry a PackOpeningOverlayView, because GetComponent returns
            // null otherwise. Config has to be assigned before instantiation, which
            // ShowPackOpeningScreenCommand does in SetupScreen.
            instantiatedObject.GetComponent<PackOpeningOverlayView>()
                .SetConfig(Config);
        }
    }
}
