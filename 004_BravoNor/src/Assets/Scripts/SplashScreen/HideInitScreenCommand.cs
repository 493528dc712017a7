/*
 * Timed command that dispatches two signals in order: first the one that hides the init screen,
 * then the one that moves on to whatever follows the splash screen.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Game;

using BravoNor.Engine;

namespace Assets.Scripts.SplashScreen
{
	public class HideInitScreenCommand : TimedCommand
	{
		[Inject]
		public HideInitScreenSignal HideIntroScreenSignal { private get; set; }

		[Inject]
		public ShowWhateverIsAfterTheSplashScreenSignal ShowWhateverIsAfterTheSplashScreenSignal { private get; set; }

		protected override void OnExecute()
		{
			HideIntroScreenSignal.Dispatch();
			ShowWhateverIsAfterTheSplashScreenSignal.Dispatch();
		}
	}
}
