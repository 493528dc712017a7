/*
 * Shows the friends menu through FriendsMenuController, which builds it on first use.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class FriendScreenShowCommand : Command
    {
		[Inject]
		public FriendsMenuController Controller { get; set; }

		public override void Execute()
		{
			Controller.Show();
		}
	}
}
