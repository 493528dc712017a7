using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// A friend (or an invitation) of the player: the persona, its display name and its presence.
	/// A friend made in the game by name is anonymous; one known from Facebook is not.
	/// </summary>
	public class FriendRecord
	{
		public string PersonaId;
		public bool IsAnonymousFriend = true;

		public string DisplayName { get; set; }

		public bool IsCoppaCompliant { get; set; }

		private UserPresence presenceStatus = UserPresence.CreateDefault_Offline();

		private readonly Signal<FriendRecord> FriendPresenceUpdatedSignal = new Signal<FriendRecord>();

		public FriendRecord(string personaId, string displayName)
		{
			PersonaId = personaId;
			DisplayName = displayName;
		}

		public FriendRecord(NimbleBridge_FriendsUser user)
			: this(user.UserId, user.DisplayName)
		{
		}

		public FriendRecord(NimbleBridge_NexusPersona persona)
			: this(persona.personaId, persona.displayName)
		{
		}

		public UserPresence PresenceStatus
		{
			get
			{
				return presenceStatus;
			}
		}

		/// <summary>
		/// Tells the listeners of this friend about the new presence.
		/// </summary>
		public void SetPresenceStatus(UserPresence presence)
		{
			presenceStatus = presence ?? UserPresence.CreateDefault_Offline();
			FriendPresenceUpdatedSignal.Dispatch(this);
		}

		public void SetNonAnonymousFriend()
		{
			IsAnonymousFriend = false;
		}

		/// <summary>
		/// Whether the chat with this friend holds messages not read yet.
		/// </summary>
		public bool HasUnreadMessages()
		{
			ChatLogDatabase chatDatabase = IxlaRiaWrapper.Instance != null ? IxlaRiaWrapper.Instance.GetChatDatabase() : null;
			return chatDatabase != null && chatDatabase.GetChatLogForPersonaId(PersonaId).CountUnread > 0;
		}

		public Signal<FriendRecord> GetFriendPresenceUpdatedSignal()
		{
			return FriendPresenceUpdatedSignal;
		}

		public override string ToString()
		{
			return string.Format("{0} ({1}) {2}", DisplayName, PersonaId, presenceStatus.StatusID);
		}
	}
}
