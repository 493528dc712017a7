/*
 * Turns a TutorialRequest into a screen overlay. ShowTutorialCommand runs when ShowTutorialSignal
 * is dispatched with a request. It fills a loadable screen with the tutorial prefab path, base
 * screen and dismissal signal, then hands the screen to ScreenLoader to overlay asynchronously.
 */
using BravoNor.Application;
using BravoNor.Common;
using strange.extensions.signal.impl;

namespace BravoNor.Tutorial
{
    public class TutorialRequest
    {
        public TutorialTrigger TutorialTrigger;
        public string BaseScreenName;
        public Signal OnTutorialDismissed;
    }
    
    public class ShowTutorialSignal : Signal<TutorialRequest>
    {
    }

    public class ShowTutorialCommand : HeroesCommand
    {
        [Inject]
        public OverlayTutorialLoadableScreen Screen { private get; set; }

        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        /// <summary>
        /// Supplied from the payload of the ShowTutorialSignal dispatch.
        /// </summary>
        [Inject]
        public TutorialRequest TutorialRequest { private get; set; }

        public override void Execute()
        {
            StartTutorial(TutorialRequest.TutorialTrigger.GetTutorialViewPath(), TutorialRequest.BaseScreenName, 
                TutorialRequest.OnTutorialDismissed);
        }

        private void StartTutorial(string tutorialPath, string baseScreenName, Signal onDismissed)
        {
            Screen.BaseScreenName = baseScreenName;
            Screen.OnTutorialDismissed = onDismissed;
            // Screen is bound without ToSingleton, so each command gets a fresh instance and this
            // list holds only this tutorial's path.
            Screen.PrefabPaths.Add(tutorialPath);
            Screen.Name = "Tutorial";
            ScreenLoader.OverlayScreenAsync(Screen);
        }
    }
}
