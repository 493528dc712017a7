using strange.extensions.command.impl;

namespace BravoNor.Social
{
	/// <summary>
	/// The network went away: if social screens are open, the online-required popup is put over
	/// them (it shows only when no blocking popup is up already).
	/// </summary>
	public class SocialHandleNetworkLostCommand : Command
	{
		[Inject]
		public SocialService SocialService { private get; set; }

		[Inject]
		public OnlineRequiredForSocialFeaturesSignal OnlineRequiredForSocialFeaturesSignal { private get; set; }

		public override void Execute()
		{
			if (SocialService.AreSocialScreenViewsOpen())
			{
				OnlineRequiredForSocialFeaturesSignal.Dispatch();
			}
		}
	}
}
