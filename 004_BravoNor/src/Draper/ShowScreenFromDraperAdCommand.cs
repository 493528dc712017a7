/*
 * Opens the screen named by the injected string. Exact, case-sensitive matches pick the quests
 * screen, the gems or packs store tab, or PvP; any other value only logs a warning.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.GameOver;
using BravoNor.PVP;
using BravoNor.Store;

namespace BravoNor.Draper
{
	public class ShowScreenFromDraperAdCommand : HeroesCommand
	{
		/// <summary>
		/// Compared with the constants below; null matches none of them and is logged as unknown.
		/// </summary>
		[Inject] public string ScreenType { private get; set; }

		[Inject] public ShowQuestScreenSignal ShowQuestScreenSignal { private get; set; }
		[Inject] public ShowStoreSignal ShowStoreSignal { private get; set; }
		[Inject] public ShowPVPSignal ShowPvpSignal { private get; set; }
		[Inject] public NotifyGameOverFlowCoordinatorExtraScreenShownSignal NotifyGameOverFlowCoordinatorExtraScreenShownSignal { private get; set; }
		[Inject] public ChannelLogger ChannelLogger { private get; set; }

		private const string SCREEN_TYPE_QUEST = "quests";
		private const string SCREEN_TYPE_GEMS = "store-gems";
		private const string SCREEN_TYPE_PACKS = "store-packs";
		private const string SCREEN_TYPE_PVP = "pvp";

		public override void Execute()
		{
			if (SCREEN_TYPE_QUEST == ScreenType)
			{
				ShowQuestScreenSignal.Dispatch();
			}
			else if (SCREEN_TYPE_GEMS == ScreenType)
			{
				ShowStoreSignal.Dispatch(StoreTab.Gems);
			}
			else if (SCREEN_TYPE_PACKS == ScreenType)
			{
				ShowStoreSignal.Dispatch(StoreTab.Packs);
			}
			else if (SCREEN_TYPE_PVP == ScreenType)
			{
				ShowPvpSignal.Dispatch();
			}
			else
			{
				ChannelLogger.LogWarning("DRAPER", "Attempted to open unknown screen type: " + ScreenType);
			}

			// Sent after every branch, including an unknown screen type, so the game-over flow is
			// told an extra screen was shown even when none opened.
			NotifyGameOverFlowCoordinatorExtraScreenShownSignal.Dispatch();
		}
	}
}
