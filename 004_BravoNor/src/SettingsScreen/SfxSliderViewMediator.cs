/*
 * Keeps the sound-effects slider, the live mixer and the stored settings in step. On register the
 * slider shows the stored volume. Each later change sets the mixer's SFX volume, writes the value
 * to local data and persists it.
 */
using BravoNor.LocalDataStore;
using BravoNor.Common;
using strange.extensions.mediation.impl;

namespace BravoNor.SettingsScreen
{
    public class SfxSliderViewMediator : Mediator
    {
        [Inject]
        public SfxSliderView View { private get; set; }

        [Inject]
        public LocalDataProvider LocalDataProvider { private get; set; }

        public override void OnRegister()
        {
            View.SliderChangedSignal.AddListener(ChangeSfxVolume);
            // The listener is attached before the stored value is set, so a change event raised by
            // that set only reapplies and saves the same value.
            View.SetSliderValue(LocalDataProvider.GetLocalData().SfxVolume);
        }

        public override void OnRemove()
        {
            View.SliderChangedSignal.RemoveListener(ChangeSfxVolume);
        }

        private void ChangeSfxVolume(float value)
        {
            MixManager.GetInstance().SetSFXVolume(value);

            var localData = LocalDataProvider.GetLocalData();
            localData.SfxVolume = value;
            LocalDataProvider.PersistLocalData();
        }
    }
}
