using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// A line was added to the chat with one friend.
	/// </summary>
	public class ChatLogEventAddedSignal : Signal<ChatEventRecord> {}
}
