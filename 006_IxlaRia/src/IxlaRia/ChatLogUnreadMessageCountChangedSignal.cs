using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// The number of unread lines in the chat with one friend changed.
	/// </summary>
	public class ChatLogUnreadMessageCountChangedSignal : Signal<ChatLog> {}
}
