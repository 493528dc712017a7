/*
 * Command that lets PVP go ahead once a persona name exists. When the social kill switch is on, it
 * validates at once. Otherwise it waits for the connectivity check, then either validates or opens
 * the name selector. The validated signal is passed to the selector as its payload.
 */
using BravoNor.PVP;

namespace BravoNor.Social
{	
	public class VerifyPersonaNameSelectedForPVPCommand : BravoNor.Application.HeroesCommand
	{
		[Inject]
		public SocialService SocialService { private get; set; }

		[Inject]
		public ShowPersonaNameSelectorSignal ShowPersonaNameSelectorSignal { private get; set; }

		[Inject]
		public ShowPVPValidatedSignal ShowPVPValidatedSignal { private get; set; }

		public override void Execute ()
		{
			// Retained because the connectivity check answers later; OnConnected releases it, or the
			// kill-switched branch does at once.
			Retain();
			if (!SocialService.IsKillSwitched())
			{
				SocialService.CheckNetworkConnectivity(OnConnected, null);
			}
			else
			{
				ShowPVPValidatedSignal.Dispatch();
				Release();
			}
		}

		private void OnConnected()
		{
			if (SocialService.HasPersonaNameBeenSetByUser())
			{
				ShowPVPValidatedSignal.Dispatch();
			}
			else
			{
				ShowPersonaNameSelectorSignal.Dispatch(ShowPVPValidatedSignal);
			}
			Release();
		}
	}
}
