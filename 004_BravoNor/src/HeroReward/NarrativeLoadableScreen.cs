/*
 * Prefab-list screen that forwards the done signal of each instantiated narrative view to its own
 * OnNarrativeComplete. Commands can then listen to one signal whatever prefab was loaded.
 */
using BravoNor.Common;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.HeroReward
{
    public class NarrativeLoadableScreen : PrefabListLoadableScreen
    {
        public readonly Signal OnNarrativeComplete;

        public NarrativeLoadableScreen()
        {
            OnNarrativeComplete = new Signal();
        }

        protected override void PrefabInstantiated(string prefabPath, GameObject instantiatedObject)
        {
            // Every prefab loaded by this screen must carry a NarrativeScreenView component.
            instantiatedObject.GetComponent<NarrativeScreenView>().DoneSignal.AddListener(OnComplete);
        }

        private void OnComplete()
        {
            OnNarrativeComplete.Dispatch();
        }
    }
}
