/*
 * Runs one screen change as a sequence driven by the view's signals. Start locks the current
 * screen and plays the intro. When the intro ends, the old screens are destroyed, unused assets
 * are unloaded a frame later if the view asks for it, and the load strategy loads the next screen.
 * Once that screen has loaded, it is announced, given its interactivity and shown with a locked
 * top HUD while the outro plays. Outro completion unlocks the HUD, notifies the request, fires the
 * completion signals and records the elapsed time.
 */
namespace BravoNor.Common
{
    using System;
    using UnityEngine;
    using System.Collections;
    using strange.extensions.signal.impl;
    using BravoNor.Application;
    using BravoNor.UI;
    using BravoNor.Game;
    using BravoNor.AutomationServer;
    using BravoNor.Engine.Utilities;

    public class ScreenTransition
    {
        private readonly ResourceInstantiator ResourceLoader;
        private readonly GenericSoundSignal SoundSignal;
        private readonly ApplyTopHudConfigSignal ApplyTopHudConfigSignal;
        private readonly ScreenTransitionView View;
        private readonly AutomationTimeRecorder TimeRecorder;
        private readonly IRoutineRunner RoutineRunner;
        private float StartTime = 0;

        /// <summary>
        /// These are public fields set after construction, and both are used without null checks
        /// once the intro finishes.
        /// </summary>
        public ScreenDestroyer ScreenDestroyer;
        public ScreenRequest NextScreen;
        public ScreenLoadingStrategy LoadStrategy;

        public ScreenRequest CurrentScreen;

        /// <summary>
        /// Outside listeners such as ScreenTransitionQueue subscribe to these; OnOutroComplete and
        /// OnComplete fire back to back.
        /// </summary>
        public readonly Signal OnIntroComplete = new Signal();
        public readonly ScreenLoadedSignal NextScreenLoadedSignal = new ScreenLoadedSignal();
        public readonly Signal OnOutroComplete = new Signal();
        public readonly Signal OnComplete = new Signal();

        public ScreenTransition(ScreenTransitionView view, ResourceInstantiator resourceLoader,
                                GenericSoundSignal soundSignal, ApplyTopHudConfigSignal applyHudConfigSignal,
                                ScreenRequest nextScreenRequest, ScreenRequest currentScreenRequest,
                                AutomationTimeRecorder timeRecorder, IRoutineRunner routineRunner)
        {
            this.View = view;
            this.ResourceLoader = resourceLoader;
            this.ApplyTopHudConfigSignal = applyHudConfigSignal;
            this.SoundSignal = soundSignal;
            this.NextScreen = nextScreenRequest;
            this.CurrentScreen = currentScreenRequest;
            this.TimeRecorder = timeRecorder;
            this.RoutineRunner = routineRunner;
        }


        public void Start()
        {
            this.StartTime = this.TimeRecorder.GetCurrentTime();
            DisableTopScreen();
            // The listener is subscribed before PlayIntro, so an intro that signals completion
            // synchronously is still caught.
            this.View.GetIntroCompleteSignal().AddListener(HandleIntroComplete);
            this.View.PlayIntro();
        }

        private void DisableTopScreen()
        {
            if (this.CurrentScreen != null)
            {
                this.CurrentScreen.SetIsInteractive(false);
            }
        }

        private void HandleIntroComplete()
        {
            this.ScreenDestroyer.DestroyOldScreens();
            if (this.View.ShouldUnloadUnusedResources())
            {
                // The coroutine yields one frame so that the destroyed screen objects are gone
                // before unused assets are unloaded.
                this.RoutineRunner.StartCoroutine(UnloadResourcesAndLoadNextScene());
            }
            else
            {
                this.LoadNextScene();
            }
        }

        private IEnumerator UnloadResourcesAndLoadNextScene()
        {
            yield return null;
            this.ResourceLoader.UnloadUnusedAssets();
            this.LoadNextScene();
        }

        private void LoadNextScene()
        {
            // The strategy calls HandleScreenLoaded when it is done. OnIntroComplete is dispatched
            // right after Load returns, which comes after that callback if the strategy finishes
            // synchronously.
            this.LoadStrategy.Load(this.NextScreen, this.ResourceLoader, HandleScreenLoaded);
            this.OnIntroComplete.Dispatch();
        }

        private void HandleScreenLoaded()
        {
            if (this.NextScreen != null)
            {
                this.NextScreenLoadedSignal.Dispatch(this.NextScreen);
            }

            this.LoadStrategy.DispatchLoadStrategyFinishedSignal();
            ShowNextScreen();
        }


        private void ShowNextScreen()
        {
            if (this.NextScreen != null)
            {
                DispatchSoundEventForScreenLoaded(this.NextScreen);
                this.NextScreen.SetIsInteractive(this.NextScreen.Request.IsShouldBeInteractive());
                // The HUD stays locked during the outro; EnableTopHud later dispatches the
                // unmodified config.
                ShowNextTopHudNotInteractive();
            }
            View.GetOutroCompleteSignal().AddListener(HandleOutroComplete);
            View.PlayOutro();
        }

        private void ShowNextTopHudNotInteractive()
        {
            var hudConfig = this.GetNextScreenTopHudConfig();
            if (hudConfig != null)
            {
                // Only the clone has DisallowInteraction set; the config returned by
                // GetNextScreenTopHudConfig is dispatched as is later by EnableTopHud.
                var newHudConfig = BravoNor.UI.TopHudConfig.CloneHudConfig(hudConfig);
                newHudConfig.DisallowInteraction = true;
                this.ApplyTopHudConfigSignal.Dispatch(newHudConfig);
            }
        }

        private void DispatchSoundEventForScreenLoaded(ScreenRequest screen)
        {
            // The event name is built from the screen name; for example, a screen named Game gives
            // Play_ScreenLoaded_Game.
            var soundEvent = new GenericSoundData("Play_ScreenLoaded_" + screen.Name);
            SoundSignal.Dispatch(soundEvent);
        }

        private BravoNor.UI.TopHudConfig GetNextScreenTopHudConfig()
        {
            // Any missing link in the chain yields null, which both HUD callers treat as nothing
            // to apply.
            if (this.NextScreen == null ||
                this.NextScreen.Request == null ||
                this.NextScreen.Request.ScreenConfig == null)
            {
                return null;
            }
            return this.NextScreen.Request.ScreenConfig.HudConfig;
        }

        private void HandleOutroComplete()
        {
            // Both listeners are removed so that a later play of this view does not call back into
            // this finished transition.
            this.View.GetOutroCompleteSignal().RemoveListener(HandleOutroComplete);
            this.View.GetIntroCompleteSignal().RemoveListener(HandleIntroComplete);
            this.EnableTopHud();
            if (this.NextScreen != null)
            {
                this.NextScreen.Request.OnScreenTransitionComplete();
            }
            this.OnOutroComplete.Dispatch();
            this.OnComplete.Dispatch();
            // This is recorded after the completion listeners run, so the queue may already have
            // started its next transition.
            this.TimeRecorder.RecordTransitionTime(NextScreen, this.StartTime);
        }

        private void EnableTopHud()
        {
             var hudConfig = this.GetNextScreenTopHudConfig();
             if (hudConfig != null)
             {
                  this.ApplyTopHudConfigSignal.Dispatch(hudConfig);   
             }
        }

        public override String ToString()
        {
            return string.Format("Prev: {0}, Next {1}, Strategy {2}, Destroyer {3}", CurrentScreen, NextScreen, LoadStrategy, ScreenDestroyer);
        }

    }
}
