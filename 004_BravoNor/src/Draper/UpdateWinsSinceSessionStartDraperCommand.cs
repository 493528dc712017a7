/*
 * Adds one to the session win counter for the side the local player used, but only when the
 * configured progression node has fewer than two recorded wins. The local data is then persisted.
 */
using BravoNor;
using BravoNor.Game;
using BravoNor.LocalDataStore;
using BravoNor.Progression;
using BravoNor.Application;
using BravoNor.Core.Utilities;

namespace BravoNor.Draper
{
    public class UpdateWinsSinceSessionStartDraperCommand : HeroesCommand
    {
        [Inject]
        public GameConfig GameConfig { private get; set; }

        [Inject]
        public LocalDataProvider LocalDataProvider { private get; set; }

        [Inject]
        public PvEProgressTracker PvEProgressTracker { private get; set; }

        [Inject]
        public GameModel GameModel { private get; set; }

        private bool DidPlayAsPlants { get { return GameModel.IsLocalPlayerPlants(); } }

        override public void Execute()
        {
            Engine.Data.LocalData localData = LocalDataProvider.GetLocalData();

            if (!HasBeatenTheCurrentNodeBefore())
            {
                // The side is read from GameModel when Execute runs, through DidPlayAsPlants.
                if (DidPlayAsPlants)
                {
                    localData.PlantWinsSinceSessionStart++;
                }
                else
                {
                    localData.ZombieWinsSinceSessionStart++;
                }
            }

            // Persists on every run, including when neither counter changed.
            LocalDataProvider.PersistLocalData();
        }

        /// <summary>
        /// Looks up recorded wins for the configured node by progression id and node index. A count
        /// of 0 or 1 returns false, so the counter is still raised, while 2 or more returns true.
        /// </summary>
        private bool HasBeatenTheCurrentNodeBefore()
        {
            ProgressionNode nextNode = GameConfig.ProgressionNode;
            int NumTimesBeaten = PvEProgressTracker.GetWins(nextNode.ProgressionId, nextNode.NodeIndex);
            const int NUM_WINS_OF_A_COMPLETED_NODE = 2;
            return (NumTimesBeaten >= NUM_WINS_OF_A_COMPLETED_NODE);
        }
    }
}
