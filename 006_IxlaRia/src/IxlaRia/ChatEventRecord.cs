using System;

namespace IxlaRia
{
	/// <summary>
	/// One line of a chat with a friend: a direct message either way, or a system line (an incoming
	/// game notice, or a line the game sent). What the player sent counts as read.
	/// </summary>
	public class ChatEventRecord
	{
		public enum EventType
		{
			DirectIncoming,
			DirectOutgoing,
			SystemIncoming,
			SystemOutgoing
		}

		public string PersonaId;
		public string Message;
		public long Timestamp;
		public EventType Type;
		public bool HasBeenRead;

		private ChatEventRecord(string personaId, string message, long timestamp, EventType type)
		{
			PersonaId = personaId;
			Message = message;
			Timestamp = timestamp;
			Type = type;
			HasBeenRead = IsOutgoing();
		}

		public static ChatEventRecord CreateDirectMsg(string personaId, string message, long timestamp)
		{
			return new ChatEventRecord(personaId, message, timestamp, EventType.DirectIncoming);
		}

		public static ChatEventRecord CreateIncomingSystemInternalMsg(string personaId, string message, long timestamp)
		{
			return new ChatEventRecord(personaId, message, timestamp, EventType.SystemIncoming);
		}

		public static ChatEventRecord CreateOutgoingDirectMsg(string personaId, string message)
		{
			return new ChatEventRecord(personaId, message, DateTime.Now.Ticks, EventType.DirectOutgoing);
		}

		public static ChatEventRecord CreateSystemChatMsg(string personaId, string message)
		{
			return new ChatEventRecord(personaId, message, DateTime.Now.Ticks, EventType.SystemOutgoing);
		}

		public bool IsOutgoing()
		{
			return Type == EventType.DirectOutgoing || Type == EventType.SystemOutgoing;
		}

		public bool IsSystemIncoming()
		{
			return Type == EventType.SystemIncoming;
		}

		/// <summary>
		/// Only a friend's own message opens the chat when its toast is pressed.
		/// </summary>
		public bool AllowToastPressToChat()
		{
			return Type == EventType.DirectIncoming;
		}
	}
}
