using strange.extensions.command.impl;

namespace IxlaRia
{
	/// <summary>
	/// Shows a new invitation in the friends menu.
	/// </summary>
	public class FriendInviteReceivedCommand : Command
	{
		[Inject]
		public FriendRecord FriendRecord { get; set; }

		[Inject]
		public FriendsMenuController FriendsMenuController { get; set; }

		public override void Execute()
		{
			FriendsMenuController.AddInvitation(FriendRecord);
		}
	}
}
