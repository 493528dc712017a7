using BravoNor.Engine;
using strange.extensions.command.impl;

namespace BravoNor.Social
{
	/// <summary>
	/// Ends the override SetPresenceOverrideCommand put in place and sends the presence that was
	/// kept while it held: the one saved when it was set, or a later request stored meanwhile.
	/// </summary>
	public class ClearPresenceOverrideCommand : Command
	{
		[Inject]
		public SocialService SocialService { private get; set; }

		[Inject]
		public SocialPresenceOverrideModel SocialPresenceOverrideModel { private get; set; }

		[Inject]
		public ChannelLogger ChannelLogger { private get; set; }

		public override void Execute()
		{
			ChannelLogger.LogVerbose("SOCIAL", () => "ClearPresenceOverrideCommand " + SocialPresenceOverrideModel.PresenceToSetOnClear);

			if (SocialPresenceOverrideModel.OverrideSet)
			{
				SocialPresenceOverrideModel.OverrideSet = false;

				string presenceToSet = SocialPresenceOverrideModel.PresenceToSetOnClear;
				SocialPresenceOverrideModel.PresenceToSetOnClear = null;
				if (presenceToSet != null)
				{
					SocialService.SetPresenceStatus(presenceToSet);
				}
			}
		}
	}
}
