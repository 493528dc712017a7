using System.Collections.Generic;
using UnityEngine;

namespace IxlaRia
{
	/// <summary>
	/// The chats with every friend, under the key "Chat". Each chat has its own signals for a line
	/// added and for a change of its unread count; the unread count also goes to the app through
	/// OnChatUnreadMessageCountChangedSignal.
	/// </summary>
	[AddComponentMenu("IxlaRia/Chat Log Database")]
	public class ChatLogDatabase : CarrotDatabase
	{
		[SerializeField]
		public string DatabaseKey = "Chat";

		private readonly Dictionary<string, ChatLog> Logs = new Dictionary<string, ChatLog>();
		private readonly Dictionary<string, ChatLogEventAddedSignal> EventAddedSignals = new Dictionary<string, ChatLogEventAddedSignal>();
		private readonly Dictionary<string, ChatLogUnreadMessageCountChangedSignal> UnreadCountSignals = new Dictionary<string, ChatLogUnreadMessageCountChangedSignal>();

		public override string Key
		{
			get
			{
				return DatabaseKey;
			}
		}

		/// <summary>
		/// Adds the line to its friend's chat; an incoming line adds to the unread count.
		/// </summary>
		public void AddChatLogRecord(ChatEventRecord record)
		{
			ChatLog log = GetChatLogForPersonaId(record.PersonaId);
			int unreadBefore = log.CountUnread;
			log.Log.Add(record);

			GetEventAddedSignal(record.PersonaId).Dispatch(record);
			if (log.CountUnread != unreadBefore)
			{
				OnUnreadCountChanged(log);
			}
		}

		/// <summary>
		/// Marks every line of the friend's chat read.
		/// </summary>
		public void MarkAllRead(string personaId)
		{
			ChatLog log = GetChatLogForPersonaId(personaId);
			if (log.CountUnread == 0)
			{
				return;
			}
			foreach (ChatEventRecord record in log.Log)
			{
				record.HasBeenRead = true;
			}
			OnUnreadCountChanged(log);
		}

		/// <summary>
		/// The chat with the friend; an empty one if nothing was said yet.
		/// </summary>
		public ChatLog GetChatLogForPersonaId(string personaId)
		{
			ChatLog log;
			if (!Logs.TryGetValue(personaId, out log))
			{
				log = new ChatLog(personaId);
				Logs[personaId] = log;
			}
			return log;
		}

		public ChatLogEventAddedSignal GetEventAddedSignal(string personaId)
		{
			ChatLogEventAddedSignal signal;
			if (!EventAddedSignals.TryGetValue(personaId, out signal))
			{
				signal = new ChatLogEventAddedSignal();
				EventAddedSignals[personaId] = signal;
			}
			return signal;
		}

		public ChatLogUnreadMessageCountChangedSignal GetUnreadMessageCountChangedSignal(string personaId)
		{
			ChatLogUnreadMessageCountChangedSignal signal;
			if (!UnreadCountSignals.TryGetValue(personaId, out signal))
			{
				signal = new ChatLogUnreadMessageCountChangedSignal();
				UnreadCountSignals[personaId] = signal;
			}
			return signal;
		}

		/// <summary>
		/// The unread lines of all chats.
		/// </summary>
		public int GetUnreadMessageCount()
		{
			int count = 0;
			foreach (ChatLog log in Logs.Values)
			{
				count += log.CountUnread;
			}
			return count;
		}

		public override List<ICarrotDatabaseElement> Query(string queryName)
		{
			return new List<ICarrotDatabaseElement>();
		}

		public override List<ICarrotDatabaseElement> Find(string key, string secondaryKey)
		{
			return new List<ICarrotDatabaseElement>();
		}

		private void OnUnreadCountChanged(ChatLog log)
		{
			GetUnreadMessageCountChangedSignal(log.PersonaId).Dispatch(log);
			if (IxlaRiaWrapper.Instance != null && IxlaRiaWrapper.Instance.ixlaRiaInterface != null)
			{
				IxlaRiaWrapper.Instance.ixlaRiaInterface.DispatchSignalWithValue<OnChatUnreadMessageCountChangedSignal, ChatLog>(log);
			}
		}
	}
}
