/*
 * Keeps the music slider, the live mixer and the stored settings in step. On register the slider
 * shows the stored volume. Each later change sets the mixer's music volume, writes the value to
 * local data and persists it.
 */
using BravoNor.LocalDataStore;
using BravoNor.Common;
using strange.extensions.mediation.impl;

namespace BravoNor.SettingsScreen
{
    public class MusicSliderViewMediator : Mediator
    {
        [Inject]
        public MusicSliderView View { private get; set; }

        [Inject]
        public LocalDataProvider LocalDataProvider { private get; set; }

        public override void OnRegister()
        {
            View.SliderChangedSignal.AddListener(ChangeMusicVolume);
            // The listener is attached before the stored value is set, so if setting the slider
            // raises a change event, the same value is simply applied and saved again.
            View.SetSliderValue(LocalDataProvider.GetLocalData().MusicVolume);
        }

        public override void OnRemove()
        {
            View.SliderChangedSignal.RemoveListener(ChangeMusicVolume);
        }

        private void ChangeMusicVolume(float value)
        {
            MixManager.GetInstance().SetMusicVolume(value);

            var localData = LocalDataProvider.GetLocalData();
            localData.MusicVolume = value;
            LocalDataProvider.PersistLocalData();
        }
    }
}
