/*
 * A button view that opens a screen by prefab path through ShowScreenSignal. After a press it
 * ignores further presses until ScreenIsVisibleSignal fires, so repeated taps while the screen
 * loads open only one screen. The listener is added in Start and removed in OnDestroy.
 */
using BravoNor.Common;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.SettingsScreen
{
    public class ShowScreenButtonView : View
    {
        public string PrefabLocation;
        private bool InteractionDisabled = false;

        [Inject]
        public ShowScreenSignal ShowScreenSignal { private get; set; }

        [Inject]
        public ScreenIsVisibleSignal ScreenIsVisibleSignal { private get; set; }

        protected override void Start()
        {
            base.Start();
            ScreenIsVisibleSignal.AddListener(HandleIsVisible);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            ScreenIsVisibleSignal.RemoveListener(HandleIsVisible);
        }

        public void HandleButtonPress()
        {      
            if (InteractionDisabled)    
            {
                return;
            }

            ShowScreenSignal.Dispatch(PrefabLocation);
            // The flag is set after dispatching, so a press made before any visibility signal
            // arrives is dropped.
            InteractionDisabled = true;
        }

        /// <summary>
        /// Any dispatch of the injected ScreenIsVisibleSignal re-enables the button, whichever
        /// screen caused it.
        /// </summary>
        private void HandleIsVisible()
        {
            InteractionDisabled = false;
        }

        public void SetInteractionDisabled(bool disable)
        {
            InteractionDisabled = disable;
        }

    }
}
