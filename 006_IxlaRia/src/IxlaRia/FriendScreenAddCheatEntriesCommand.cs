/*
 * Debug command that runs one FriendsMenuController cheat, chosen by the int payload of
 * FriendScreenCheatAddEntrySignal.
 */
using Carrot;
using strange.extensions.command.impl;

namespace IxlaRia
{
	public class FriendScreenAddCheatEntriesCommand : strange.extensions.command.impl.Command
    {
		[Inject]
		public FriendsMenuController Controller { get; set; }

		[Inject]
		public int commandCode { get; set; }

		public override void Execute()
		{
			// Codes 0 to 5 each select one cheat; any other value falls through and does nothing.
			switch( commandCode )
			{
				case 0:
					Controller.CheatAddInvitation();
					break;

				case 1:
					Controller.CheatDeleteInvitation();
					break;

				case 2:
					Controller.CheatAddGameFriend();
					break;

				case 3:
					Controller.CheatAddFbFriend();
					break;

				case 4:
					Controller.CheatAddGameFriendOffline();
					break;

				case 5:
					Controller.CheatAddFbFriendOffline();
					break;
			}
		}
	}
}
