/*
 * Shows the end-of-game overlay for the played faction and the result. During FTUE it uses the
 * plain injected prefab screen; otherwise it uses the game-over screen, given the config utils,
 * resource loader and result. In both cases it adds a prefab chosen by faction and result and
 * hooks a new visibility signal to play a win or lose stinger. It also applies a hidden HUD with
 * fade and the end-of-game presence.
 */
using BravoNor.Common;
using BravoNor.Core.Services;
using BravoNor.GameOver;
using BravoNor.Progression;
using strange.extensions.signal.impl;
using BravoNor.Engine;
using BravoNor.Application;
using BravoNor.UI;

namespace BravoNor.Game
{
    public class ShowGameWonLossScreenSignal : Signal<FactionType, bool>
    {
    }

    public class ShowGameWonLossScreenCommand : HeroesCommand
    {
        /// <summary>
        /// Four prefab paths, chosen in BuildPrefabPathString by result first, then faction.
        /// </summary>
        public const string ZOMBIES_WIN_PREFAB = "Prefabs/UI/PlantsZombiesWinLose/GameOverUI_Zombie_youwin 1";
        public const string PLANTS_WIN_PREFAB = "Prefabs/UI/PlantsZombiesWinLose/GameOverUI_Plant_youwin";
        public const string ZOMBIES_LOSS_PREFAB = "Prefabs/UI/PlantsZombiesWinLose/GameOverUI_Plant_plantswin";
        public const string PLANTS_LOSS_PREFAB = "Prefabs/UI/PlantsZombiesWinLose/GameOverUI_Zombie_zombieswin";

        /// <summary>
        /// The injected values match the two arguments of ShowGameWonLossScreenSignal.
        /// </summary>
        [Inject]
        public bool DidWin { private get; set; }

        [Inject]
        public FactionType PlayedAs { private get; set; }

        [Inject]
        public GenericSoundSignal SoundEventSignal { private get; set; }

        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        [Inject]
        public ProgressionUtility ProgressionUtility { private get; set; }

        [Inject]
        public GameConfigUtils GameConfigUtils { private get; set; }

        [Inject]
        public ResourceLoader ResourceLoader { private get; set; }

        [Inject]
        public PrefabListLoadableScreen Screen { private get; set; }

        [Inject]
        public GameOverLoadableScreen GameOverScreen { private get; set; }

        public override void Execute()
        {
            var screenToShow = Screen;
            var inFtueProgression = ProgressionUtility.InFtueProgression();
            if (!inFtueProgression)
            {
                GameOverScreen.GameConfigUtils = GameConfigUtils;
                GameOverScreen.ResourceLoader = ResourceLoader;
                GameOverScreen.GameWon = DidWin;
                screenToShow = GameOverScreen;
            }

            screenToShow.PrefabPaths.Add(BuildPrefabPathString());
            // A new Signal replaces any earlier one, so listeners from a previous showing of the
            // same screen instance are dropped.
            screenToShow.OnVisibleSignal = new Signal();
            screenToShow.OnVisibleSignal.AddListener(PlaySoundEvent);
            // The same name is used for wins and losses.
            screenToShow.Name = "PVEYouWon";

            screenToShow.ScreenConfig = new ScreenConfig
            {
                HudConfig = TopHudConfig.HiddenConfig,
                UseFade = true,
                Presence = Social.HeroesPresenceKey.EndOfGameRewardFlow
            };

            ScreenLoader.OverlayScreenAsync(screenToShow);
        }

        private void PlaySoundEvent()
        {
            string eventName;
            // Any faction other than Plants takes the zombie stingers; for example, Zombies with
            // DidWin false plays "Play_LoseStinger_Zombies__".
            if (PlayedAs == FactionType.Plants)
            {
                eventName = DidWin == true ? "Play_WinStinger_Plants__": "Play_LoseStinger_Plants__";
            }
            else
            {
                eventName = DidWin == true ? "Play_WinStinger_Zombies__" : "Play_LoseStinger_Zombies__";
            }
            SoundEventSignal.Dispatch(GenericSoundData.GetInstance(eventName));
        }

        private string BuildPrefabPathString()
        {
            if (DidWin)
            {
                // Non-Plants factions fall back to the zombie paths; for example, a Zombies loss
                // returns ZOMBIES_LOSS_PREFAB.
                return PlayedAs == FactionType.Plants ? PLANTS_WIN_PREFAB : ZOMBIES_WIN_PREFAB;
            }

            return PlayedAs == FactionType.Plants ? PLANTS_LOSS_PREFAB : ZOMBIES_LOSS_PREFAB;
        }
    }
}
