/*
 * Declares the prologue signal and the command run for it. The command first records that the
 * prologue was shown. It then either skips straight to whatever follows the splash screen, when a
 * remote property turns narratives off, or it configures and loads the narrative screen and moves
 * on when that screen completes.
 */
using BravoNor.Application;
using BravoNor.HeroReward;
using BravoNor.Identity;
using BravoNor.Common;
using BravoNor.Progression;
using BravoNor.CopernicusEvents;
using BravoNor.Game;

using BravoNor.Engine;
using BravoNor.Engine.Data;
using strange.extensions.signal.impl;
using BravoNor.Store;

namespace BravoNor.SplashScreen
{	
	public class ShowPrologueNarrativeSignal : Signal
	{
	}

	public class ShowPrologueNarrativeCommand : HeroesCommand
	{
		[Inject]
		public ScreenLoader ScreenLoader { private get; set; }

		[Inject]
		public NarrativeLoadableScreen Screen { private get; set; }

		[Inject] 
		public UserService UserService { private get; set; }

		[Inject]
		public FunnelProgressTracker FunnelProgressTracker { private get; set; }

		[Inject]
		public ShowWhateverIsAfterTheSplashScreenSignal ShowWhateverIsAfterTheSplashScreenSignal { private get; set; }

		[Inject]
		public GatsClientInterface GatsClient { private get; set; }

		public override void Execute()
		{
			// Recording comes before the disabled check, so the tag is set and saved even when the
			// narrative is skipped. The splash mediator reads this tag to decide whether to send
			// the user to the prologue again.
			RecordUserProgress ();

			if (NarrativesDisabled())
			{
				ShowWhateverIsAfterTheSplashScreenSignal.Dispatch();
				return;
			}

			LoadNarrativeScreen();
		}

		private void RecordUserProgress()
		{
		    FunnelProgressTracker.CompleteEvent(CopernicusFunnelEventsVersionThree.FirstComicStart);
			UserService.Tag(UserTag.PrologueNarrativeShown, 1);
			UserService.Save();
		}

		private bool NarrativesDisabled()
		{
			// The default is false, so the narrative plays when the property is absent.
			return GatsClient.GetBooleanProperty("TurnOffNarratives_Prologue", false);
		}

		private void LoadNarrativeScreen()
		{
			Screen.Name = "PrologueNarrative";
			Screen.EnableTouchScript = true;
			Screen.PrefabPaths.Add("Prefabs/FTUE/Prologue");
			// AddOnce drops the listener after its first call, so one completion leads to one
			// dispatch of the next-screen signal.
			Screen.OnNarrativeComplete.AddOnce(ShowWhateverIsAfterTheSplashScreenSignal.Dispatch);
			ScreenLoader.ReplaceScreenAndMaintainAsync(Screen);
		}
	}
}
