/*
 * Applies a requested presence key. While the shared SocialPresenceOverrideModel has an override
 * set, the key is only stored in PresenceToSetOnClear; otherwise it goes straight to
 * SocialService. Each request made during an override replaces the stored string, so only the
 * latest one is kept.
 */
using BravoNor.Engine;
using strange.extensions.command.impl;

namespace BravoNor.Social
{
	public class SetPresenceStatusCommand : Command
	{
		[Inject]
		public HeroesPresenceKey PresenceKey { private get; set; }

		[Inject]
		public SocialService SocialService { private get; set; }

		[Inject]
		public SocialPresenceOverrideModel SocialPresenceOverrideModel { private get; set; }

		[Inject]
		public ChannelLogger ChannelLogger { private get; set; }

		public override void Execute()
		{
			ChannelLogger.LogVerbose("SOCIAL", () => "SetPresenceStatusCommand " + PresenceKey);
			if (this.SocialPresenceOverrideModel.OverrideSet)
			{
				ChannelLogger.LogVerbose("SOCIAL", () => "SetPresenceStatusCommand -- Override Set, saving key");
				this.SocialPresenceOverrideModel.PresenceToSetOnClear = PresenceKey.ToString();
			}
			else
			{
				this.SocialService.SetPresenceStatus(PresenceKey.ToString());
			}
		}
	}
}
