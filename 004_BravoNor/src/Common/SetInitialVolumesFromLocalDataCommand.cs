using BravoNor.Application;
using BravoNor.Engine.Data;
using BravoNor.LocalDataStore;

namespace BravoNor.Common
{
    /// <summary>
    /// Applies the music and sound-effect volumes saved in the local data at launch.
    /// </summary>
    public class SetInitialVolumesFromLocalDataCommand : HeroesCommand
    {
        [Inject]
        public LocalDataProvider LocalDataProvider { private get; set; }

        public override void Execute()
        {
            LocalData localData = LocalDataProvider.GetLocalData();
            MixManager.GetInstance().SetMusicVolume(localData.MusicVolume);
            MixManager.GetInstance().SetSFXVolume(localData.SfxVolume);
        }
    }
}
