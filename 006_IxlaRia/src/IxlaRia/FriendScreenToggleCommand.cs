/*
 * Flips the friends menu between shown and hidden using FriendsMenuController's ToggleVisibility.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
	public class FriendScreenToggleCommand : Command
    {
		[Inject]
		public FriendsMenuController Controller { get; set; }

		public override void Execute()
		{
			Controller.ToggleVisibility();
		}
	}
}
