using strange.extensions.command.impl;

namespace IxlaRia
{
	/// <summary>
	/// The unread count of a chat changed: the friends menu reorders its entries.
	/// </summary>
	public class ChatLogUnreadMessageCountChangedCommand : Command
	{
		[Inject]
		public ChatLog ChatLog { get; set; }

		[Inject]
		public FriendsMenuController FriendsMenuController { get; set; }

		public override void Execute()
		{
			FriendsMenuController.OnUnreadMessageCountChanged();
		}
	}
}
