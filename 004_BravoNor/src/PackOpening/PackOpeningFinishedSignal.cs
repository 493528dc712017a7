/*
 * A signal carrying the pack-opening config, plus the command run when pack opening finishes. If
 * the config has an OnComplete callback, only that callback runs. Otherwise the command pops the
 * current screen and tells the game-over coordinator that pack opening is finished.
 */
using BravoNor.Application;
using BravoNor.UI;
using BravoNor.Common;
using BravoNor.GameOver;
using strange.extensions.signal.impl;

namespace BravoNor.PackOpening {
    public class PackOpeningFinishedSignal : Signal<PackOpeningScreenConfig>
    {

    }

    public class PackOpeningFinishedCommand : HeroesCommand
    {
        [Inject]
        public PackOpeningScreenConfig Config { private get; set; }

        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        [Inject]
        public GameOverFlowCoordinator GameOverFlowCoordinator { private get; set; }

        public override void Execute()
        {
            // A set callback replaces the default path entirely: the screen is not popped and the
            // coordinator is not called.
            if (Config.OnComplete != null)
            {
                Config.OnComplete();
            }
            else
            {
                ScreenLoader.PopScreen();
                GameOverFlowCoordinator.HandlePackOpeningFinished();
            }
        }
    }
}
