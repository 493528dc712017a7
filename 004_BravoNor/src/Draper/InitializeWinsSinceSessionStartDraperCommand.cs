/*
 * Resets both per-session win counters in the locally stored data to zero and then persists it, so
 * later session win attributes start counting from zero.
 */
using BravoNor;
using BravoNor.Application;
using BravoNor.LocalDataStore;

namespace BravoNor.Draper
{
    public class InitializeWinsSinceSessionStartDraperCommand : HeroesCommand
    {
        [Inject]
        public LocalDataProvider LocalDataProvider { private get; set; }

        override public void Execute()
        {
            Engine.Data.LocalData localData = LocalDataProvider.GetLocalData();
            localData.PlantWinsSinceSessionStart = 0;
            localData.ZombieWinsSinceSessionStart = 0;
            LocalDataProvider.PersistLocalData();
        }
    }
}
