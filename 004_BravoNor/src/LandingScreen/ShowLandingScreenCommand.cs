/*
 * Shows the landing screen as the only screen on the stack after recording FTUE completion locally
 * if needed. It then requests store content and reports the landing screen funnel event.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.LandingScreen;
using BravoNor.Progression;
using BravoNor.Social;
using BravoNor.CopernicusEvents;
using BravoNor.LocalDataStore;
using BravoNor.Store;

namespace BravoNor.LandingScreen
{
	public class ShowLandingScreenCommand : HeroesCommand
	{
		[Inject]
		public ScreenLoader ScreenLoader { private get; set; }
		
		[Inject]
		public LandingScreenPrefabListLoadableScreen Screen { private get; set; }
		
		[Inject]
		public LandingScreenStartSignal StartSignal { private get; set; }

		[Inject]
		public FunnelProgressTracker FunnelProgressTracker { private get; set; }

		[Inject]
		public ProgressionUtility ProgressionUtility { private get; set; }
		
		[Inject]
		public LocalDataProvider LocalDataProvider { private get; set; }
		
		[Inject]
		public RequestStoreContentSignal RequestStoreContentSignal { private get; set; }

		public override void Execute ()
		{
			PersistFtueCompletionState();

			// The screen is given the start signal that LandingScreenBinder binds to the queue,
			// arena-state and fire commands.
			Screen.StartSignal = StartSignal;
			Screen.Name = "LandingScreen";
			// The screen opens with the non-interactive HUD config from LandingScreenEventManager.
			Screen.ScreenConfig = new ScreenConfig 
			{ 
				HudConfig = LandingScreenEventManager.NonInteractableTopHudConfig,
				Presence = HeroesPresenceKey.LandingScreen
			};
			ScreenLoader.PopAllAndShow(Screen);

			RequestStoreContentSignal.Dispatch();

			FunnelProgressTracker.CompleteEvent(CopernicusFunnelEventsVersionThree.LandingScreenAppears);
		}

		/// <summary>
		/// Records FTUE completion in the local data when the plant FTUE is complete
		/// but the local data does not yet say so.
		/// </summary>
		private void PersistFtueCompletionState()
		{
			// Both conditions are checked so the local data is written only when the flag first
			// changes from false to true, not on every visit.
			bool userCompletedFtue = ProgressionUtility.HasCompletedPlantFtue() && !LocalDataProvider.GetLocalData().HasCompletedFtue;
			if (userCompletedFtue)
			{
				LocalDataProvider.GetLocalData().HasCompletedFtue = true;
				LocalDataProvider.PersistLocalData();
			}
		}
	}
}
