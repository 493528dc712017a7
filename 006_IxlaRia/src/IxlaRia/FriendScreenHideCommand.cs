/*
 * Hides the friends menu through the shared FriendsMenuController when FriendScreenHideSignal
 * fires.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
	public class FriendScreenHideCommand : Command
    {
		[Inject]
		public FriendsMenuController Controller { get; set; }

		public override void Execute()
		{
			Controller.Hide();
		}
	}
}
