/*
 * Command that syncs the friends rank service with the friend persona ids read from SocialService.
 */
using strange.extensions.command.impl;

namespace BravoNor.Social
{
	public class UpdateFriendsRankListCommand : Command
	{
		[Inject]
		public IFriendsRankService RankService { private get; set; }

		[Inject]
		public SocialService SocialService { private get; set; }

		public override void Execute()
		{
			RankService.Sync(SocialService.GetFriendsPersionaIds());
		}
	}
}
