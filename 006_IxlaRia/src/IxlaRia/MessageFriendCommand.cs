using strange.extensions.command.impl;

namespace IxlaRia
{
	/// <summary>
	/// Opens the chat with the friend given.
	/// </summary>
	public class MessageFriendCommand : Command
	{
		[Inject]
		public FriendRecord FriendRecord { get; set; }

		[Inject]
		public IScreenLoader ScreenLoader { get; set; }

		public override void Execute()
		{
			PlayerChatView view = ScreenLoader.LoadScreenView<PlayerChatView>(GlobalValues.PLAYER_CHAT_PREFAB);
			// LoadScreenView can give null; then no friend is set and the command does nothing.
			if (view != null)
			{
				view.SetFriend(FriendRecord);
			}
		}
	}
}
