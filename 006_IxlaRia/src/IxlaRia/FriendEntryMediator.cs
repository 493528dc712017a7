/*
 * Drives one friend row. It forwards the row's chat, remove-friend and challenge button presses as
 * app-wide signals that carry the row's FriendRecord. It also keeps the row's status text and
 * last-message preview in step with presence and chat-log signals. OnRegister subscribes to the
 * view, to the friend's presence signal and, when a "Chat" database is found, to that persona's
 * message and unread-count signals, then fills the row from current data. OnRemove detaches the
 * same set of listeners. The view must already hold its FriendRecord through Setup before
 * registration, because OnRegister reads it at once.
 */
namespace IxlaRia
{
	using strange.extensions.mediation.impl;
	using UnityEngine;

	public class FriendEntryMediator: Mediator
	{
		/// <summary>
		/// Kept so OnRemove can detach the listener; it stays null when no chat database was found,
		/// which is why OnRemove checks it for null.
		/// </summary>
		ChatLogEventAddedSignal MessageRecievedSignal;
		ChatLogUnreadMessageCountChangedSignal MessageUnreadCountChangedSignal;

		[Inject]
		public FriendEntryView View {get; set;}

		[Inject]
		public ChatWithFriendSignal ChatWithFriendSignal {get; set;}

		[Inject]
		public ShowRemoveFriendSignal ShowRemoveFriendSignal {get; set;}

		[Inject]
		public ChallengeShowScreenSignal ChallengeShowScreenSignal {get; set;}

		[Inject]
		public ILocalizer Localizer { get; set; }

		public override void OnRegister()
		{
			base.OnRegister();
			this.View.OnChatButtonPressedSignal.AddListener(this.OnChatButtonClicked);
			this.View.OnRemoveFriendPressedSignal.AddListener(this.OnRemoveFriendButtonClicked);
			this.View.OnChallengeButtonPressedSignal.AddListener(this.OnChallengeButtonClicked);

			FriendRecord friend = this.View.GetFriendRecord();
			friend.GetFriendPresenceUpdatedSignal().AddListener(this.PresenceStatusUpdated);

			ChatLogDatabase db = CarrotDataCore.Instance.Find<ChatLogDatabase>("Chat");
			if (null != db)
			{
				this.MessageRecievedSignal = db.GetEventAddedSignal(friend.PersonaId);
				this.MessageRecievedSignal.AddListener(this.OnMessageReceived);

				this.MessageUnreadCountChangedSignal = db.GetUnreadMessageCountChangedSignal(friend.PersonaId);
				this.MessageUnreadCountChangedSignal.AddListener(this.OnUnreadMessageCountChanged);

				ChatLog chatLog = db.GetChatLogForPersonaId(friend.PersonaId);
				// Walks the log backward to the newest entry that is not system-incoming; for a
				// log of [A, B, system], the loop stops at B.
				if(chatLog.Log.Count > 0)
				{
					ChatEventRecord entry = null;
					// If every entry is system-incoming, the loop ends holding the oldest one,
					// which OnMessageReceived ignores, so the preview stays empty.
					for(int i = chatLog.Log.Count - 1; i >= 0; --i)
					{
						entry = chatLog.Log[i];
						if(entry.IsSystemIncoming() == false)
						{
							break;
						}
					}

					this.OnMessageReceived(entry);
				}
			}

			// Fills the status text from current presence instead of waiting for the first update.
			this.PresenceStatusUpdated(friend);
		}

		void OnUnreadMessageCountChanged(ChatLog log)
		{
			this.View.SetChatMessagesUnreadState(log.CountUnread > 0);
		}

		void PresenceStatusUpdated(FriendRecord friend)
		{
			this.View.UpdateStatusMessage(this.Localizer.GetLocalizedStringSafe(friend.PresenceStatus.LocalizedStatusMessage));
		}

		void OnMessageReceived(ChatEventRecord message)
		{
			if(message == null || message.IsSystemIncoming())
			{
				return;
			}

			string chatMessage = message.Message;
			// With MaxChatMessageLength 30, a 40-character message keeps its first 30 characters
			// plus "...", so 33 characters are shown.
			if(chatMessage.Length > this.View.MaxChatMessageLength)
			{
				chatMessage = string.Format("{0}{1}", chatMessage.Substring(0, this.View.MaxChatMessageLength), "...");
			}

			this.View.UpdateChatMessage(chatMessage);

			if(message.IsOutgoing() == false)
			{
				//Only want to show unread state for things that the other person has sent to me
				this.View.SetChatMessagesUnreadState(!message.HasBeenRead);
			}
		}

		void OnChatButtonClicked()
		{
			this.ChatWithFriendSignal.Dispatch(this.View.GetFriendRecord());
		}

		void OnRemoveFriendButtonClicked()
		{
			this.ShowRemoveFriendSignal.Dispatch(this.View.GetFriendRecord());
		}

		void OnChallengeButtonClicked()
		{
			this.ChallengeShowScreenSignal.Dispatch(this.View.GetFriendRecord());
		}

		public override void OnRemove()
		{
			this.View.GetFriendRecord().GetFriendPresenceUpdatedSignal().RemoveListener(this.PresenceStatusUpdated);

			if(null != this.MessageUnreadCountChangedSignal)
			{
				this.MessageUnreadCountChangedSignal.RemoveListener(this.OnUnreadMessageCountChanged);
			}

			if(null != this.MessageRecievedSignal)
			{
				this.MessageRecievedSignal.RemoveListener(this.OnMessageReceived);
			}

			this.View.OnChatButtonPressedSignal.RemoveListener(this.OnChatButtonClicked);
			this.View.OnRemoveFriendPressedSignal.RemoveListener(this.OnRemoveFriendButtonClicked);
			this.View.OnChallengeButtonPressedSignal.RemoveListener(this.OnChallengeButtonClicked);
			base.OnRemove();
		}
	}
}
