/*
 * Builds the game screen with the builder that matches the match type, then shows it. In the FTUE
 * progression every screen is popped first; otherwise the current screen is replaced. It then
 * records the progression node as the last one attempted and persists local data.
 */
using BravoNor.Common;
using BravoNor.Application;
using BravoNor.LocalDataStore;
using BravoNor.Progression;

namespace BravoNor.Game
{
    public class ShowGameCommand : HeroesCommand
    {
        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        [Inject]
        public MatchType MatchType { private get; set; }

        [Inject]
        public PVPScreenBuilder PVPScreenBuilder { private get; set; }

        [Inject]
        public PVEGameLoadableScreenBuilder PVEScreenBuilder { private get; set; }

        [Inject]
        public PVEGameTestScreenBuilder TestScreenBuilder { private get; set; }

        [Inject]
        public ProgressionUtility ProgressionUtility { private get; set; }

        [Inject]
        public GameConfig GameConfig { private get; set; }

        [Inject]
        public LocalDataProvider LocalDataProvider { private get; set; }

        public override void Execute()
        {
            var screen = BuildScreen();

            var inFtueProgression = ProgressionUtility.InFtueProgression();
            if (inFtueProgression)
            {
                ScreenLoader.PopAllAndShow(screen);
            }
            else
            {
                ScreenLoader.ReplaceScreenAndMaintainAsync(screen);
            }

            // Runs for every match type, so ProgressionNode has to be set even for PvP and test
            // matches.
            var nodeId = GameConfig.ProgressionNode.NodeId;
            LocalDataProvider.GetLocalData().LastNodeAttempted = nodeId;
            LocalDataProvider.PersistLocalData();
        }

        private LoadableScreen BuildScreen()
        {
            // Test is checked before PvP, so a match reporting both gets the test screen; anything
            // else gets the PvE screen.
            if (MatchType.IsTest())
            {
                return TestScreenBuilder.BuildScreen();
            }
            else if (MatchType.IsPvp())
            {
                return PVPScreenBuilder.BuildScreen();
            }

            return PVEScreenBuilder.BuildScreen();
        }
    }
}
