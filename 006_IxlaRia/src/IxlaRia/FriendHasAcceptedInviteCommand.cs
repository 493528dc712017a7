using strange.extensions.command.impl;

namespace IxlaRia
{
	/// <summary>
	/// A friend accepted the player's invitation: the friends menu lists them by their presence.
	/// </summary>
	public class FriendHasAcceptedInviteCommand : Command
	{
		[Inject]
		public FriendRecord FriendRecord { get; set; }

		[Inject]
		public FriendsMenuController FriendsMenuController { get; set; }

		public override void Execute()
		{
			if (FriendRecord.PresenceStatus.IsOnline)
			{
				FriendsMenuController.FriendCameOnline(FriendRecord);
			}
			else
			{
				FriendsMenuController.FriendWentOffline(FriendRecord);
			}
		}
	}
}
