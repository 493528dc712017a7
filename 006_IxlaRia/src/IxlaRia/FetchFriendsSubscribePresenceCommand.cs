using strange.extensions.command.impl;
using NimbleCommands;

namespace IxlaRia
{
	/// <summary>
	/// Loads the friends list and subscribes to the friends' presence.
	/// </summary>
	public class FetchFriendsSubscribePresenceCommand : Command
	{
		[Inject]
		public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

		public override void Execute()
		{
			IxlaRiaWrapper.StartNimbleCommand("FetchFriendsSubscribePresenceCommand", new NimbleCommand_FetchFriendsAndSubscribeToPresence(), null);
		}
	}
}
