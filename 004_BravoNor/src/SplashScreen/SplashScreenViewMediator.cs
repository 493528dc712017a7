/*
 * Decides what the splash screen does when its mediator registers. A user tagged as having seen
 * the prologue hears the splash sound and gets the play button, and the ready signal is
 * dispatched. Anyone else is sent into the prologue narrative instead. The first press of play
 * dispatches the signal for whatever comes after the splash screen.
 */
using BravoNor.Common;
using BravoNor.Game;
using BravoNor.Identity;
using BravoNor.Engine.Data;

using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace BravoNor.SplashScreen
{
	public class SplashScreenIsReadySignal : Signal
	{
	}

	public class SplashScreenViewMediator : Mediator
	{
		/// <summary>
		/// Set on the first press, so repeated taps dispatch the next-screen signal only once per
		/// mediator.
		/// </summary>
		private bool HasShowWhateverIsAfterTheSplashScreenSignalBeenDispatched;

		[Inject] 
		public SplashScreenView View { private get; set; }

		[Inject] 
		public ShowPrologueNarrativeSignal ShowPrologueNarrativeSignal { private get; set; }

		[Inject] 
		public SplashScreenIsReadySignal SplashScreenIsReadySignal { private get; set; }

		[Inject]
		public ShowWhateverIsAfterTheSplashScreenSignal ShowWhateverIsAfterTheSplashScreenSignal { private get; set; }

		[Inject]
		public UserService UserService { private get; set; }

		[Inject]
		public GenericSoundSignal SoundSignal { private get; set; }

		public override void OnRegister()
		{
			if (UserHasSeenPrologueNarrative())
			{
				var genericSoundData = new GenericSoundData("Play_SplashScreen");
				SoundSignal.Dispatch(genericSoundData);

				View.ButtonPressedSignal.AddListener(HandleButtonPressed);
				View.ShowPlayButton();
				SplashScreenIsReadySignal.Dispatch();
			}
			else
			{
				ShowPrologueNarrativeSignal.Dispatch();
			}
		}

		private bool UserHasSeenPrologueNarrative()
		{
			// Any tag value above zero counts as seen; the prologue command sets the tag to 1.
			return UserService.GetTagValue(UserTag.PrologueNarrativeShown) > 0;
		}
		
		private void HandleButtonPressed()
		{
			if (HasShowWhateverIsAfterTheSplashScreenSignalBeenDispatched)
			{
				return;
			}

			HasShowWhateverIsAfterTheSplashScreenSignalBeenDispatched = true;

			ShowWhateverIsAfterTheSplashScreenSignal.Dispatch();
		}
	}
}
