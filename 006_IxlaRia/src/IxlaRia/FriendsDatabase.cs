using System.Collections.Generic;
using strange.extensions.signal.impl;
using UnityEngine;

namespace IxlaRia
{
	/// <summary>
	/// A list of friend records held under a key ("Friends", "Invitations"), one record per persona.
	/// Adding and removing tell the FriendAdded and FriendRemoved signals.
	/// </summary>
	[AddComponentMenu("IxlaRia/Friends Database")]
	public class FriendsDatabase : CarrotDatabase
	{
		[SerializeField]
		public string DatabaseKey = "Friends";

		public readonly Signal<FriendRecord> FriendAddedSignal = new Signal<FriendRecord>();
		public readonly Signal<FriendRecord> FriendRemovedSignal = new Signal<FriendRecord>();

		private readonly List<FriendRecord> Records = new List<FriendRecord>();
		private readonly Dictionary<string, FriendRecord> FriendsMap = new Dictionary<string, FriendRecord>();

		public override string Key
		{
			get
			{
				return DatabaseKey;
			}
		}

		public List<FriendRecord> FriendRecords
		{
			get
			{
				return Records;
			}
		}

		public int Count
		{
			get
			{
				return Records.Count;
			}
		}

		/// <summary>
		/// A record for a persona already held is not added again.
		/// </summary>
		public void Add(FriendRecord record)
		{
			if (record == null || string.IsNullOrEmpty(record.PersonaId) || FriendsMap.ContainsKey(record.PersonaId))
			{
				return;
			}
			Records.Add(record);
			FriendsMap[record.PersonaId] = record;
			FriendAddedSignal.Dispatch(record);
		}

		public void Add(NimbleBridge_FriendsUser[] users, bool isAnonymousFriend)
		{
			foreach (NimbleBridge_FriendsUser user in users)
			{
				Add(CreateRecord(new FriendRecord(user), isAnonymousFriend));
			}
		}

		public void Add(NimbleBridge_NexusPersona persona, bool isAnonymousFriend)
		{
			Add(CreateRecord(new FriendRecord(persona), isAnonymousFriend));
		}

		/// <summary>
		/// Makes the list the users given: new ones are added, known ones get their current display
		/// name, and with removeMissing the records of users no longer listed are removed.
		/// </summary>
		public void UpdateRecords(NimbleBridge_FriendsUser[] users, bool removeMissing)
		{
			HashSet<string> listed = new HashSet<string>();
			foreach (NimbleBridge_FriendsUser user in users)
			{
				string personaId = user.UserId;
				listed.Add(personaId);
				FriendRecord existing = GetRecordForPersonaId(personaId);
				if (existing != null)
				{
					existing.DisplayName = user.DisplayName;
				}
				else
				{
					Add(new FriendRecord(personaId, user.DisplayName));
				}
			}

			if (removeMissing)
			{
				foreach (FriendRecord record in Records.ToArray())
				{
					if (!listed.Contains(record.PersonaId))
					{
						Remove(record);
					}
				}
			}
		}

		public void Remove(FriendRecord record)
		{
			if (record == null || !FriendsMap.Remove(record.PersonaId))
			{
				return;
			}
			Records.RemoveAll(r => r.PersonaId == record.PersonaId);
			FriendRemovedSignal.Dispatch(record);
		}

		/// <summary>
		/// Empties the list without telling the removal signal.
		/// </summary>
		public void Clear()
		{
			Records.Clear();
			FriendsMap.Clear();
		}

		public FriendRecord GetRecordForPersonaId(string personaId)
		{
			FriendRecord record;
			return personaId != null && FriendsMap.TryGetValue(personaId, out record) ? record : null;
		}

		public bool IsKeyPresentInFriendsMap(string personaId)
		{
			return personaId != null && FriendsMap.ContainsKey(personaId);
		}

		public override List<ICarrotDatabaseElement> Query(string queryName)
		{
			return new List<ICarrotDatabaseElement>();
		}

		public override List<ICarrotDatabaseElement> Find(string key, string secondaryKey)
		{
			return new List<ICarrotDatabaseElement>();
		}

		private static FriendRecord CreateRecord(FriendRecord record, bool isAnonymousFriend)
		{
			record.IsAnonymousFriend = isAnonymousFriend;
			return record;
		}
	}
}
