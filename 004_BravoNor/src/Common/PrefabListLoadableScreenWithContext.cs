/*
 * Extends the prefab screen so that, when a Context is set, each instantiated prefab carrying a
 * ScreenViewBase component receives this screen and the context. It also adds a signal that is
 * dispatched when the screen transition completes.
 */
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.Common
{
    public class PrefabListLoadableScreenWithContext : PrefabListLoadableScreen
    {
        public object Context;
        public Signal OnScreenTransitionCompleteSignal = new Signal();

        protected override void PrefabInstantiated(string prefabPath, GameObject instantiatedObject)
        {
            base.PrefabInstantiated(prefabPath, instantiatedObject);

            // If Context is null, prefabs are left untouched, and so are prefabs without a
            // ScreenViewBase.
            if (Context != null)
            {
                var screen = instantiatedObject.GetComponent<ScreenViewBase>();
                if (screen != null)
                {
                    screen.SetLoadableScreen(this);
                    screen.SetContext(Context);
                }
            }
        }

        public override void OnScreenTransitionComplete()
        {
            base.OnScreenTransitionComplete();

            OnScreenTransitionCompleteSignal.Dispatch();
        }
    }
}
