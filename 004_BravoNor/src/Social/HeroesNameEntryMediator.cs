/*
 * Plays feedback sounds for name entry. The invalid-name, duplicate-name and not-connected results
 * each have their own signal, and each one maps to a generic sound dispatch carrying a sound name
 * stored on HeroesNameEntryView. OnRemove removes exactly the three listeners that OnRegister
 * adds.
 */
using BravoNor.Game;
using strange.extensions.mediation.impl;

namespace BravoNor.Social
{
    public class HeroesNameEntryMediator : Mediator
    {
        #region injections

        [Inject]
        public HeroesNameEntryView View { private get; set; }

        [Inject]
        public GenericSoundSignal GenericSoundSignal { private get; set; }

        #endregion

        public override void OnRegister()
        {
            View.NameEntryView.OnInvalidNameEnteredSignal.AddListener(HandleInvalidNameEntered);
            View.NameEntryView.OnDuplicateNameEnteredSignal.AddListener(HandleDuplicateNameEntered);
            View.NameEntryView.OnNotConnectedSignal.AddListener(HandleNotConnected);
        }

        public override void OnRemove()
        {
            View.NameEntryView.OnInvalidNameEnteredSignal.RemoveListener(HandleInvalidNameEntered);
            View.NameEntryView.OnDuplicateNameEnteredSignal.RemoveListener(HandleDuplicateNameEntered);
            View.NameEntryView.OnNotConnectedSignal.RemoveListener(HandleNotConnected);
        }

        private void HandleInvalidNameEntered()
        {
            // The string is read from the view at dispatch time and passed to
            // GenericSoundData.GetInstance as the sound name.
            GenericSoundSignal.Dispatch(GenericSoundData.GetInstance(View.InvalidNameEnteredSoundSignal));
        }

        private void HandleDuplicateNameEntered()
        {
            GenericSoundSignal.Dispatch(GenericSoundData.GetInstance(View.DuplicateNameEnteredSoundSignal));
        }

        private void HandleNotConnected()
        {
            GenericSoundSignal.Dispatch(GenericSoundData.GetInstance(View.NotConnectedSoundSignal));
        }
    }
}
