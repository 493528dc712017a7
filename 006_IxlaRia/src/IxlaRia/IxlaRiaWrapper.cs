using System;
using System.Collections.Generic;
using Carrot;
using NimbleCommands;
using UnityEngine;

namespace IxlaRia
{
	/// <summary>
	/// The social features' hub: it owns the SDK wrappers (identity, friends, presence, Facebook),
	/// the friends, invitations and chat databases, and runs every SDK operation as a Carrot
	/// command. One instance is injected as a singleton; code outside injection reaches it through
	/// Instance.
	/// </summary>
	public class IxlaRiaWrapper
	{
		/// <summary>
		/// Every command this wrapper starts runs under this one owner in the hub.
		/// </summary>
		private const string CommandOwner = "IxlaRiaWrapper";
		/// <summary>
		/// Friends and invitations are both FriendsDatabase components on the same holder, so only
		/// these keys tell them apart.
		/// </summary>
		private const string FriendsDatabaseKey = "Friends";
		private const string InvitationsDatabaseKey = "Invitations";
		private const string ChatDatabaseKey = "Chat";

		/// <summary>
		/// Both the constructor and SetupIdentity set this, so the wrapper most recently built or
		/// set up is the one returned.
		/// </summary>
		public static IxlaRiaWrapper Instance { get; private set; }

		public IxlaRiaInterface ixlaRiaInterface;

		public bool isNimbleInitializeInvoked { get; set; }
		public bool isNimbleInitializeFailedWithoutIdentityInvoked { get; set; }
		/// <summary>
		/// Compared with each identity status update. HasIdentityConflictSignal fires only when it
		/// changes, so the first conflict fires because the field starts false.
		/// </summary>
		public bool HasConflictedIds;
		/// <summary>
		/// The persona conflict the SDK reported last, until the player settles it.
		/// </summary>
		public PersonaConflictResolverWrapper PersonaConflict;

		public NimbleNexusWrapper NimbleNexus { get; private set; }
		public NimbleFriendsWrapper NimbleFriends { get; private set; }
		public NimblePresenceWrapper NimblePresence { get; private set; }
		public NimbleFacebookWrapper NimbleFacebook { get; private set; }

		private readonly CommandHub Commands = new CommandHub();

		private NimbleBridge_NexusService.StatusUpdateListener NexusStatusUpdateListener;
		private NimbleBridge_FriendsNotificationService.NotificationListener FriendsNotificationListener;
		private NimbleBridge_FriendsNotificationService.NotificationListener CheatFriendsNotificationListener;

		private FriendsDatabase FriendsDatabase;
		private FriendsDatabase InvitationsDatabase;
		private ChatLogDatabase ChatDatabase;

		private NimbleBridge_NexusPersona CachedPersona;
		private bool IsNotificationServiceConnected;

		public IxlaRiaWrapper()
		{
			Instance = this;
		}

		#region Lifecycle

		/// <summary>
		/// Takes the app's interface and makes the SDK wrappers and the social databases; the
		/// identity flow starts here when the interface asks for it.
		/// </summary>
		public void SetupIdentity(IxlaRiaInterface ixlaRiaInterface)
		{
			// SetupIdentity accepts a null interface. In that case the databases are left
			// unparented and the identity flow does not start. StartIdentityFlow, SetupSocial and
			// the status callbacks all dereference the interface.
			this.ixlaRiaInterface = ixlaRiaInterface;
			Instance = this;

			NimbleNexus = new NimbleNexusWrapper();
			NimbleFriends = new NimbleFriendsWrapper();
			NimblePresence = new NimblePresenceWrapper();
			// HandleFBStateChange is the state callback and copes with a missing interface.
			NimbleFacebook = new NimbleFacebookWrapper(HandleFBStateChange);

			CreateDatabases(ixlaRiaInterface != null ? ixlaRiaInterface.gameObject : null);

			if (ixlaRiaInterface != null && ixlaRiaInterface.ShouldInitiateSocialComponentsAutomatically)
			{
				StartIdentityFlow();
			}
		}

		public void StartIdentityFlow()
		{
			ixlaRiaInterface.DispatchSignal<StartIdentityFlowSignal>();
		}

		/// <summary>
		/// Signs in anonymously; the callback gets the command, whose status tells how it went.
		/// </summary>
		public void InitializeNimbleIdentity(Action<Carrot.Command> callback)
		{
			StartNimbleCommand(CommandOwner, new NimbleCommand_ConnectAnonymous(), callback);
		}

		/// <summary>
		/// Runs after the SDK was asked to sign in: takes the identity's status as it is now, and
		/// follows it from then on.
		/// </summary>
		public void OnConnectSetup()
		{
			// The old listener is removed first, so calling this again never stacks a second one.
			// The current status is then handled at once rather than waiting for the next update.
			RemoveNexusStatusUpdateListener();
			NexusStatusUpdateListener = NimbleNexus.AddStatusUpdateListener(OnNexusStatusUpdate);
			OnNexusStatusUpdate(NimbleNexus.GetStatusInfo());
		}

		public void RemoveNexusStatusUpdateListener()
		{
			// This can run before setup; the field is cleared either way.
			if (NexusStatusUpdateListener != null && NimbleNexus != null)
			{
				NimbleNexus.RemoveStatusUpdateListener(NexusStatusUpdateListener);
			}
			NexusStatusUpdateListener = null;
		}

		/// <summary>
		/// Connects messaging, presence and friend notifications, one after the other.
		/// </summary>
		public void SetupSocial()
		{
			// The flag is set before the flow's signal, so the flow sees the new value.
			ixlaRiaInterface.GetInstance<AntConfig>().SocialSystemEnabled = true;
			ixlaRiaInterface.DispatchSignal<StartSocialFlowSignal>();
		}

		public void SetupDisabledSocial()
		{
			ixlaRiaInterface.GetInstance<AntConfig>().SocialSystemEnabled = false;
			ixlaRiaInterface.DispatchSignal<StartDisabledSocialFlowSignal>();
		}

		private void OnNexusStatusUpdate(NimbleBridge_NexusService.StatusInfo statusInfo)
		{
			if (statusInfo.hasPersonaConflict != HasConflictedIds)
			{
				HasConflictedIds = statusInfo.hasPersonaConflict;
				ixlaRiaInterface.DispatchSignalWithValue<HasIdentityConflictSignal, bool>(HasConflictedIds);
			}

			// The persona is cached and copied to the user only when READY. The ready signal goes
			// out after the user is filled in.
			if (statusInfo.status == NimbleBridge_NexusService.StatusInfo.Status.READY)
			{
				CachedPersona = NimbleNexus.GetPersona();
				IxlaRiaUser user = ixlaRiaInterface.GetInstance<IxlaRiaUser>();
				user.PersonaID = CachedPersona.personaId;
				user.DisplayName = CachedPersona.displayName;
				ixlaRiaInterface.DispatchSignal<NimbleNexusReadySignal>();
			}
		}

		private void CreateDatabases(GameObject parent)
		{
			// A CarrotDataCore is made only if none exists, and before the databases are added.
			if (!SingletonMonoBehaviour<CarrotDataCore>.Exists)
			{
				GameObject dataCore = new GameObject("CarrotDataCore");
				dataCore.AddComponent<CarrotDataCore>();
			}

			// Each call makes a new holder, so running SetupIdentity twice leaves a second set of
			// databases.
			GameObject holder = new GameObject("IxlaRiaDatabases");
			if (parent != null)
			{
				holder.transform.SetParent(parent.transform, false);
			}
			FriendsDatabase = holder.AddComponent<FriendsDatabase>();
			FriendsDatabase.DatabaseKey = FriendsDatabaseKey;
			InvitationsDatabase = holder.AddComponent<FriendsDatabase>();
			InvitationsDatabase.DatabaseKey = InvitationsDatabaseKey;
			ChatDatabase = holder.AddComponent<ChatLogDatabase>();
			ChatDatabase.DatabaseKey = ChatDatabaseKey;
		}

		#endregion

		#region Commands

		/// <summary>
		/// Starts the command under the owner; the callback runs when it ends.
		/// </summary>
		public void StartNimbleCommand(string owner, Carrot.Command command, Action<Carrot.Command> callback)
		{
			Commands.StartCommand(owner, command, callback);
			// Commands is private and this is its only Update, so the hub advances exactly when a
			// command is started.
			Commands.Update();
		}

		#endregion

		#region Persona

		public bool IsPersonaAvailable()
		{
			// An empty persona id counts as unavailable. GetPersona must return a value here.
			return NimbleNexus != null && !string.IsNullOrEmpty(NimbleNexus.GetPersona().personaId);
		}

		/// <summary>
		/// The SDK names a new persona with a name of a fixed length; any other length was chosen by
		/// the player.
		/// </summary>
		public bool HasPersonaNameBeenSetByUser()
		{
			string displayName = NimbleNexus != null ? NimbleNexus.GetDisplayName() : null;
			// A name the player chose with exactly the default length also counts as not set by
			// the user.
			return !string.IsNullOrEmpty(displayName) && displayName.Length != GlobalValues.LENGTH_OF_DISPLAY_NAME_SET_BY_NIMBLE_BY_DEFAULT;
		}

		public void RequestPersona()
		{
			NimbleNexus.RequestPersona(OnPersonaReceived);
		}

		private void OnPersonaReceived(NimbleBridge_NexusPersona persona, NimbleBridge_Error error)
		{
			if (NimbleErrorUtilities.IsSuccess(error))
			{
				// On failure the previously cached persona stays.
				CachedPersona = persona;
			}
			else
			{
				IxlaRiaLog.LogError("=> Persona request failed: " + NimbleErrorUtilities.ConvertToString(error));
			}
		}

		public void DisplayCachedPersona()
		{
			// CachedPersona is set only by a READY update or a successful request; before either
			// it is unset.
			IxlaRiaLog.Log(string.Format("=> Persona: id [{0}] name [{1}] display name [{2}] status [{3}]",
				CachedPersona.personaId, CachedPersona.name, CachedPersona.displayName, CachedPersona.status));
		}

		/// <summary>
		/// Puts the persona's display name back to a default-length name, so the name entry is asked
		/// for again.
		/// </summary>
		public void CheatResetPersonaName()
		{
			// "Player" plus the tick count is about 24 characters now. Substring throws if the
			// default length is longer than the built string. The result has the default length,
			// so HasPersonaNameBeenSetByUser then returns false.
			string defaultName = ("Player" + DateTime.Now.Ticks.ToString()).Substring(0, GlobalValues.LENGTH_OF_DISPLAY_NAME_SET_BY_NIMBLE_BY_DEFAULT);
			NimbleNexus.SetDisplayName(defaultName, (name, error) =>
			{
				IxlaRiaLog.Log("=> Persona name reset: " + (NimbleErrorUtilities.IsSuccess(error) ? name : NimbleErrorUtilities.ConvertToString(error)));
			});
		}

		public void RequestPersonaForPersonaIds(HashSet<string> personaIds, Action<Dictionary<string, NimbleBridge_NexusPersona>, NimbleBridge_Error> callback)
		{
			NimbleNexus.RequestPersonaForPersonaIds(personaIds, callback);
		}

		#endregion

		#region Facebook

		public bool IsFacebookLoggedIn()
		{
			return NimbleFacebook != null && NimbleFacebook.GetState() == NimbleBridge_Facebook2.State.LOGGED_IN;
		}

		public void LoginToFacebook()
		{
			// No callback is passed; the outcome shows up only through HandleFBStateChange, if at
			// all.
			StartNimbleCommand(CommandOwner, new NimbleCommand_Facebook_Login(), null);
		}

		public void LogoutOfFacebook()
		{
			StartNimbleCommand(CommandOwner, new NimbleCommand_Facebook_Logout(), null);
		}

		public void RequestFacebookUserInfo(Action<Carrot.Command> callback)
		{
			StartNimbleCommand(CommandOwner, new NimbleCommand_Facebook_RequestUserInfo(), callback);
		}

		public void RequestFacebookFriendsInfo(Action<Carrot.Command> callback)
		{
			StartNimbleCommand(CommandOwner, new NimbleCommand_Facebook_RequestFriendsInfo(), callback);
		}

		/// <summary>
		/// Logged in, the Facebook information is fetched; logged out, it is dropped.
		/// </summary>
		public void HandleFBStateChange(NimbleBridge_Facebook2.State state)
		{
			// The static flag is updated even with no interface; only the signals need one.
			NimbleFacebookWrapper.isLoggedIn = state == NimbleBridge_Facebook2.State.LOGGED_IN;
			if (ixlaRiaInterface == null)
			{
				return;
			}
			if (NimbleFacebookWrapper.isLoggedIn)
			{
				ixlaRiaInterface.DispatchSignal<StartFetchFacebookInfoSignal>();
			}
			else
			{
				ixlaRiaInterface.DispatchSignal<InvalidateFacebookInfoSignal>();
			}
		}

		#endregion

		#region Game Center and Google

		public void HasPlayerLoggedIntoGameCenter(Action<Carrot.Command> callback)
		{
			StartNimbleCommand(CommandOwner, new NimbleCommand_IsLoggedIntoGameCenter(), callback);
		}

		public void HasPlayerLoggedIntoGoogle(Action<Carrot.Command> callback)
		{
			StartNimbleCommand(CommandOwner, new NimbleCommand_IsLoggedIntoGoogle(), callback);
		}

		#endregion

		#region Presence

		public void ConnectToPresenceService(Action<Carrot.Command> callback)
		{
			StartNimbleCommand(CommandOwner, new NimbleCommand_ConnectToPresenceService(), callback);
		}

		public void ReconnectToPresenceService(Action<Carrot.Command> callback)
		{
			StartNimbleCommand(CommandOwner, new NimbleCommand_ReconnectToPresenceService(), callback);
		}

		public void BroadcastPlayerPresence(string status, Action<Carrot.Command> callback)
		{
			StartNimbleCommand(CommandOwner, new NimbleCommand_BroadcastPlayerPresence(status), callback);
		}

		public void ReSubscribeToFriendsPresence(Action<Carrot.Command> callback)
		{
			StartNimbleCommand(CommandOwner, new NimbleCommand_ReSubscribeToFriendsPresence(), callback);
		}

		/// <summary>
		/// Friends' statuses arrive as OnFriendPresenceReceivedSignal; a lost connection asks for a
		/// reconnect.
		/// </summary>
		public void SetPresenceStatusCallbacks()
		{
			NimblePresence.SetPresenceStatusCallback(OnPresenceStatus, OnPresenceError, OnPresenceDisconnected);
		}

		private void OnPresenceStatus(string personaId, string status)
		{
			NimblePresenceMessage message = new NimblePresenceMessage(personaId, status);
			ixlaRiaInterface.DispatchSignalWithValue<OnFriendPresenceReceivedSignal, NimblePresenceMessage>(message);
		}

		private void OnPresenceError(NimbleBridge_Error error, string data)
		{
			IxlaRiaLog.LogError("=> Presence error: " + NimbleErrorUtilities.ConvertToString(error) + " " + data);
		}

		private void OnPresenceDisconnected(NimbleBridge_MessagingService.DisconnectionReason reason)
		{
			IxlaRiaLog.LogWarning("=> Presence disconnected: " + reason);
			// Only a connection error asks for a reconnect; other reasons are just logged.
			if (reason == NimbleBridge_MessagingService.DisconnectionReason.CONNECTION_ERROR)
			{
				ixlaRiaInterface.DispatchSignal<ReconnectOnSocketConnectionLostSignal>();
			}
		}

		/// <summary>
		/// Adds a presence state of the game's own to the known ones.
		/// </summary>
		public void PresenceAddCustomDefinition(UserPresence presence)
		{
			ixlaRiaInterface.GetInstance<UserPresenceMap>().Add(presence);
		}

		#endregion

		#region Friends

		public void ConnectToFriendsNotificationService(Action<Carrot.Command> callback)
		{
			StartNimbleCommand(CommandOwner, new NimbleCommand_ConnectToFriendNotificationsService(), callback);
		}

		public void ReconnectToFriendNotificationsService(Action<Carrot.Command> callback)
		{
			StartNimbleCommand(CommandOwner, new NimbleCommand_ReconnectToFriendNotificationsService(), callback);
		}

		/// <summary>
		/// Once connected, the friend notifications are listened to (once).
		/// </summary>
		public void NotificationServiceOnConnectCallback(bool isConnected)
		{
			IsNotificationServiceConnected = isConnected;
			// The listener is added on the first successful connect only. A later false leaves it
			// in place.
			if (isConnected && FriendsNotificationListener == null)
			{
				FriendsNotificationListener = NimbleFriends.AddNotificationListener(OnFriendsNotification);
			}
		}

		/// <summary>
		/// An invitation refetches the invitations; an accepted invitation is told to the app and
		/// refetches the friends; a removal takes the friend out of the list.
		/// </summary>
		private void OnFriendsNotification(NimbleBridge_FriendsNotificationService.FriendsNotification notification)
		{
			IxlaRiaLog.Log("=> Friends notification " + notification.type + " from " + notification.fromDisplayName);
			switch (notification.type)
			{
			case NimbleBridge_FriendsNotificationService.NotificationType.FRIEND_INVITE:
				ixlaRiaInterface.DispatchSignal<FetchInboundFriendInvitesSignal>();
				break;
			case NimbleBridge_FriendsNotificationService.NotificationType.ACCEPT_FRIEND_INVITE:
				// The app is told about the new friend before the friends list and presence
				// subscriptions are refetched.
				ixlaRiaInterface.DispatchSignalWithValue<OnFriendAcceptedInviteSignal, FriendRecord>(new FriendRecord(notification.fromPersonaId, notification.fromDisplayName));
				ixlaRiaInterface.DispatchSignal<FetchFriendsAndSubscribeToPresenceSignal>();
				break;
			case NimbleBridge_FriendsNotificationService.NotificationType.REMOVE_FRIEND:
				// A removal for someone not in the local database is ignored. Presence is
				// unsubscribed before the record goes.
				FriendRecord record = GetFriendsDatabase().GetRecordForPersonaId(notification.fromPersonaId);
				if (record != null)
				{
					NimblePresence.UnsubscribeToUserPresenceUpdates(new List<string> { record.PersonaId });
					GetFriendsDatabase().Remove(record);
				}
				break;
			default:
				break;
			}
		}

		public FriendsDatabase GetFriendsDatabase()
		{
			return FriendsDatabase;
		}

		public FriendsDatabase GetInvitationsDatabase()
		{
			return InvitationsDatabase;
		}

		public ChatLogDatabase GetChatDatabase()
		{
			return ChatDatabase;
		}

		public void SendFriendRequest(string displayName, Action<Carrot.Command> callback)
		{
			StartNimbleCommand(CommandOwner, new NimbleCommand_Friend_SendAddRequest(displayName), callback);
		}

		/// <summary>
		/// With testFriendship the friendship is checked with the service first.
		/// </summary>
		public void DeleteFriend(string personaId, bool testFriendship, Action<Carrot.Command> callback)
		{
			StartNimbleCommand(CommandOwner, new NimbleCommand_Friend_Delete(personaId, testFriendship), callback);
		}

		#endregion

		#region Cheats

		public void Cheat_BroadcastStatus(string status)
		{
			IxlaRiaUser user = ixlaRiaInterface.GetInstance<IxlaRiaUser>();
			user.PlayerPresence = ixlaRiaInterface.GetInstance<UserPresenceMap>().Find(status);
			// PlayerPresence is set first, so the message built carries the new state.
			BroadcastPlayerPresence(user.BuildUserPresenceMessage(), null);
		}

		public void Cheat_ConnectToFriendsNotificationService(Action<NimbleBridge_FriendsNotificationService.FriendsNotification> callback)
		{
			// The cheat listener is replaced, not stacked.
			if (CheatFriendsNotificationListener != null)
			{
				NimbleFriends.RemoveNotificationListener(CheatFriendsNotificationListener);
			}
			CheatFriendsNotificationListener = NimbleFriends.AddNotificationListener(new NimbleBridge_FriendsNotificationService.NotificationCallback(callback));
			// The connect result goes through NotificationServiceOnConnectCallback, so the regular
			// listener gets added as well.
			ConnectToFriendsNotificationService(command => NotificationServiceOnConnectCallback(command.IsSuccess));
		}

		public void Cheat_FakePresenceOnline(string personaId)
		{
			FakePresence(personaId, UserPresenceStandardStatusID.Online, true);
		}

		public void Cheat_FakePresenceOffline(string personaId)
		{
			FakePresence(personaId, UserPresenceStandardStatusID.Offline, true);
		}

		public void Cheat_FakePresenceBusy(string personaId)
		{
			FakePresence(personaId, UserPresenceStandardStatusID.Busy, true);
		}

		public void Cheat_FakeUnderAgePresence(string personaId, string status)
		{
			FakePresence(personaId, status, false);
		}

		private void FakePresence(string personaId, string status, bool isCoppaCompliant)
		{
			Dictionary<string, object> data = new Dictionary<string, object>
			{
				{ UserPresenceMessageID.STATE, status },
				{ UserPresenceMessageID.ISCOPPACOMPLIANT, isCoppaCompliant }
			};
			// Fake statuses take the same path as real ones, including the presence signal.
			OnPresenceStatus(personaId, new UserPresenceMessage(data).Serialize());
		}

		public void Cheat_FetchFriendsListSortedByPresence(int startIndex, int count)
		{
			NimbleFriends.FetchFriendListWithDisplayNames(startIndex, count, (start, fetched, total, users, error) =>
			{
				if (!NimbleErrorUtilities.IsSuccess(error))
				{
					IxlaRiaLog.LogError("=> Fetch friends failed: " + NimbleErrorUtilities.ConvertToString(error));
					return;
				}
				List<FriendRecord> records = new List<FriendRecord>();
				foreach (NimbleBridge_FriendsUser user in users)
				{
					// Known friends reuse their database record. Other users get a new record.
					FriendRecord record = GetFriendsDatabase().GetRecordForPersonaId(user.UserId) ?? new FriendRecord(user);
					records.Add(record);
				}
				// b is compared with a and true sorts above false, so online friends come first.
				// The order among equals is not kept.
				records.Sort((a, b) => b.PresenceStatus.IsOnline.CompareTo(a.PresenceStatus.IsOnline));
				foreach (FriendRecord record in records)
				{
					IxlaRiaLog.Log("=> Friend " + record);
				}
			});
		}

		public void Cheat_FetchInvitations()
		{
			StartNimbleCommand(CommandOwner, new NimbleCommand_UpdateInvitationsDatabase(), null);
		}

		public void Cheat_ReconnectToNimblePresenceService()
		{
			ReconnectToPresenceService(command => IxlaRiaLog.Log("=> Presence reconnect: " + command.Status));
		}

		public void Cheat_UpdateInvitationsDisplay()
		{
			UpdateCheatDisplay("Invitations", GetInvitationsDatabase());
		}

		public void Cheat_UpdateFriendsDisplay()
		{
			UpdateCheatDisplay("Friends Status", GetFriendsDatabase());
		}

		public void Cheat_UpdateUserDisplay()
		{
			// Debug builds only, and only when the cheat menu exists.
			if (Debug.isDebugBuild && CarrotCheatManager.Exists && NimbleNexus != null)
			{
				CarrotDebugResponse.Instance.SetText("Persona", NimbleNexus.GetDisplayName() + " (" + NimbleNexus.GetPersona().personaId + ")");
			}
		}

		/// <summary>
		/// Lists the records in the cheat menu under the category, one entry each.
		/// </summary>
		private void UpdateCheatDisplay(string category, FriendsDatabase database)
		{
			if (!Debug.isDebugBuild || !CarrotCheatManager.Exists || database == null)
			{
				return;
			}
			// The category is cleared first, so repeated calls don't duplicate entries.
			CarrotCheatManager.Instance.RemoveAll(category);
			CheatCommandGroup group = CarrotCheatManager.Instance.OpenPath(category, category);
			foreach (FriendRecord record in database.FriendRecords)
			{
				group.Add(CheatCommand.Create(category, record.ToString(), null, record.PersonaId));
			}
		}

		/// <summary>
		/// The defaults are COPPA-compliant, anonymous, and numbered names.
		/// </summary>
		public void CreateFakeFriends(int count)
		{
			CreateFakeFriends(count, true);
		}

		public void CreateFakeFriends(int count, bool isCoppaCompliant)
		{
			CreateFakeFriends(count, isCoppaCompliant, true);
		}

		public void CreateFakeFriends(int count, bool isCoppaCompliant, bool isAnonymousFriend)
		{
			CreateFakeFriends(count, isCoppaCompliant, isAnonymousFriend, null);
		}

		/// <summary>
		/// Adds made-up friends to the friends list (not to the service): "Fake Friend 1", ... or
		/// the name given.
		/// </summary>
		public void CreateFakeFriends(int count, bool isCoppaCompliant, bool isAnonymousFriend, string displayName)
		{
			FriendsDatabase database = GetFriendsDatabase();
			// Numbering continues from the current count. With 3 records and count 2, the ids are
			// fake-4 and fake-5, named "Fake Friend 4" and "Fake Friend 5".
			int first = database.Count + 1;
			for (int i = 0; i < count; i++)
			{
				// + binds tighter than ??, so a given name replaces the whole default. All records
				// then share that name, but their ids still differ.
				string name = displayName ?? "Fake Friend " + (first + i);
				FriendRecord record = new FriendRecord("fake-" + (first + i), name);
				record.IsCoppaCompliant = isCoppaCompliant;
				record.IsAnonymousFriend = isAnonymousFriend;
				database.Add(record);
			}
			Cheat_UpdateFriendsDisplay();
		}

		#endregion
	}
}
