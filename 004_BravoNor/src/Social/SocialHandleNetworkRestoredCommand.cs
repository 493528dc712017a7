using strange.extensions.command.impl;

namespace BravoNor.Social
{
	/// <summary>
	/// The network came back: a blocking popup put up for the lost network is closed, leaving the
	/// social screens under it usable again.
	/// </summary>
	public class SocialHandleNetworkRestoredCommand : Command
	{
		[Inject]
		public SocialService SocialService { private get; set; }

		public override void Execute()
		{
			ISocialNetworkBlockingPopup popup = SocialService.GetSocialNetworkBlockingPopup();
			if (popup != null)
			{
				popup.Close();
			}
		}
	}
}
