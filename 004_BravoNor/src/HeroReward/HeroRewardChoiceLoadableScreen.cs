/*
 * Loads the hero reward choice screen prefab and holds back its ready notification until the view
 * reports that it has loaded. The showing command sets the config and signals, then calls
 * StartWaitingForView before loading. Once the screen is loaded, it dispatches the
 * subresource-load signal. It gives the config to each instantiated prefab's choice view and
 * dispatches the start signal when the transition completes.
 */
using BravoNor.Common;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.HeroReward
{
    public class HeroRewardChoiceLoadableScreen : PrefabListLoadableScreen
    {
        [Inject] public HeroRewardChoiceBeginSubresourceLoadSignal LoadSubresourceSignal { private get; set; }
        
        public HeroRewardChoiceConfig HeroRewardChoiceConfig;
        public HeroRewardChoiceLoadedSignal LoadedSignal;
        public HeroRewardChoiceStartSignal StartSignal;

        public HeroRewardChoiceLoadableScreen()
        {
            WaitsForView = true;
        }
     
        public void StartWaitingForView()
        {
            LoadedSignal.AddListener(HandleViewLoaded);
        }

        private void HandleViewLoaded()
        {
            // The listener is removed before notifying, so a second loaded dispatch cannot send
            // the ready notification twice.
            LoadedSignal.RemoveListener(HandleViewLoaded);
            SendScreenReadyNotification();
        }

        public override void OnScreenLoaded()
        {
            LoadSubresourceSignal.Dispatch();
        }
        
        protected override void PrefabInstantiated(string prefabPath, GameObject instantiatedObject)
        {
            instantiatedObject.GetComponent<HeroRewardChoiceView>().SetHeroRewardChoiceConfig(HeroRewardChoiceConfig);
        }
        
        public override void OnScreenTransitionComplete()
        {
            StartSignal.Dispatch();   
        }
    }
}
