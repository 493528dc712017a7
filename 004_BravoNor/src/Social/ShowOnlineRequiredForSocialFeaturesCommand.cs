/*
 * Overlays the blocking "OnlineRequiredForSocialFeatures" screen. When SocialService already
 * reports a social network blocking popup, nothing is shown, so a second popup does not stack on
 * the first.
 */
using BravoNor.Application;
using BravoNor.Common;
using strange.extensions.signal.impl;

namespace BravoNor.Social
{
	public class OnlineRequiredForSocialFeaturesSignal : Signal
	{}

	public class ShowOnlineRequiredForSocialFeaturesCommand : HeroesCommand
	{
		[Inject]
		public ScreenLoader ScreenLoader { private get; set; }

		[Inject]
		public PrefabListLoadableScreen Screen { private get; set; }

		[Inject]
		public SocialService SocialService { private get; set; }

		public override void Execute()
		{
			if (this.SocialService.GetSocialNetworkBlockingPopup() == null)
			{
				Screen.Name = "OnlineRequiredForSocialFeatures";
				Screen.PrefabPaths.Add("Social/Prefabs/OnlineRequiredForSocialFeatures");
				ScreenLoader.OverlayScreenBlocking(Screen);
			}
		}

	}
}
