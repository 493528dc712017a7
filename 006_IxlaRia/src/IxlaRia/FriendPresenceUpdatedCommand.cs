/*
 * Moves the updated friend into the controller's online or offline list according to its presence;
 * a null record does nothing.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
	public class FriendPresenceUpdatedCommand : Command
    {
		[Inject]
		public FriendRecord EntryData { get; set; }

		[Inject]
		public FriendsMenuController FriendsMenuController { get; set; }

		public override void Execute()
		{
			if( EntryData != null )
			{
				if( !EntryData.PresenceStatus.IsOnline )
				{
					FriendsMenuController.FriendWentOffline( EntryData );
				}
				else
				{
					this.FriendsMenuController.FriendCameOnline( EntryData );
				}
			}
		}
	}
}
