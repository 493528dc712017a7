using System.Collections.Generic;

namespace IxlaRia
{
	/// <summary>
	/// The chat with one friend, oldest line first.
	/// </summary>
	public class ChatLog
	{
		public string PersonaId;
		public List<ChatEventRecord> Log = new List<ChatEventRecord>();

		public ChatLog(string personaId)
		{
			PersonaId = personaId;
		}

		public int CountUnread
		{
			get
			{
				return Log.FindAll(record => !record.HasBeenRead).Count;
			}
		}
	}
}
