/*
 * A button view that opens the settings screen as an overlay with the top HUD hidden, then blocks
 * repeat presses until ScreenIsVisibleSignal fires. Before loading, it records in
 * SettingsScreenModel whether the top screen is LandingScreen. It also passes InitialTab to
 * SettingsLoadableScreen so the screen can open on help. Exclusion zones on InputNotifier follow
 * the interaction state.
 */
using BravoNor.Common;
using BravoNor.Game;
using BravoNor.UI;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;
using BravoNor.Application;

namespace BravoNor.SettingsScreen
{
    public class ShowSettingsButtonView : View
    {
        public string PrefabLocation;
        private bool InteractionDisabled = false;
        private SettingsTab InitialTab = SettingsTab.Settings;

        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        [Inject]
        public SettingsLoadableScreen SettingsLoadableScreen { private get; set; }

        [Inject]
        public ScreenIsVisibleSignal ScreenIsVisibleSignal { private get; set; }

        [Inject]
        public GameConfigUtils GameConfigUtils { private get; set; }

        [Inject]
        public SettingsScreenModel SettingsScreenModel { private get; set; }

        [Inject]
        public InputNotifier InputNotifier { private get; set; }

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
            
            // The top screen is read before the overlay is requested; SettingsTabViewMediator
            // later reads this flag to decide on the account-info button.
            SettingsScreenModel.ShowIdentitySettingsButton = ScreenLoader.GetTopScreen().Name == "LandingScreen";

            LoadScreen();
            // The flag is set directly rather than through SetInteractionDisabled, so the
            // exclusion zone is left as it was.
            InteractionDisabled = true;
        }

        private void LoadScreen()
        {
            // Clearing first leaves exactly one prefab path, even when the same screen object was
            // set up by an earlier press.
            SettingsLoadableScreen.PrefabPaths.Clear();
            SettingsLoadableScreen.PrefabPaths.Add(PrefabLocation); 
            SettingsLoadableScreen.Name = "SettingsScreen";
            SettingsLoadableScreen.ScreenConfig = new ScreenConfig()
            {
                HudConfig = TopHudConfig.HiddenConfig,
                UseFade = true,
            };
            SettingsLoadableScreen.InitialTab = InitialTab;
            // The screen's visible callback is the injected ScreenIsVisibleSignal itself, and that
            // signal calls HandleIsVisible to re-enable presses.
            SettingsLoadableScreen.OnVisibleSignal = ScreenIsVisibleSignal;

            ScreenLoader.OverlayScreenAsync(SettingsLoadableScreen);
        }

        private void HandleIsVisible()
        {
            SetInteractionDisabled(false);
        }

        /// <summary>
        /// Disabling removes the button's Image rect from InputNotifier's exclusion zones, and
        /// enabling adds it back. This needs an Image on the same object. Each enabling call
        /// invokes AddExclusionZone again.
        /// </summary>
        public void SetInteractionDisabled(bool disable)
        {
            InteractionDisabled = disable;

            if (disable)
            {
                InputNotifier.RemoveExclusionZone(GetComponent<Image>().rectTransform);
            }
            else
            {
                InputNotifier.AddExclusionZone(GetComponent<Image>().rectTransform);
            }
        }

        /// <summary>
        /// This affects only the next press, because InitialTab is copied into the screen inside
        /// LoadScreen.
        /// </summary>
        public void SetInitialTab(SettingsTab initialTab)
        {
            InitialTab = initialTab;
        }

        /// <summary>
        /// This passes the GameConfigUtils answer through unchanged for callers that hold this
        /// view.
        /// </summary>
        public bool GetCanConcede()
        {
            return GameConfigUtils.CanConcede();
        }
    }
}
