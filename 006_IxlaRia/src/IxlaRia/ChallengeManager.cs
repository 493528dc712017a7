/*
 * Tracks at most one challenge between the local player and a friend. It keeps the status,
 * opponent persona ID, challenge id and both sides' metadata in one ChallengeState. Incoming
 * events enter through OnReceiveChallengeMessage and are routed by event string to the invite,
 * cancel and accept handlers. Local actions arrive through OnInviteSent, OnInviteAccepted and
 * OnInviteCanceled. Each handler checks a Can… guard against the current status and persona before
 * changing state. Status changes dispatch OnChallengeStatusChangedSignal with the state, and some
 * rejected incoming messages trigger an auto-decline back to the sender.
 */
using System;
using Carrot;
using UnityEngine;
using System.Linq;
namespace IxlaRia
{
public class ChallengeManager {
		/// <summary>
		/// All challenge data lives in this one object; the properties below read its fields, and
		/// signals hand it to listeners.
		/// </summary>
		private ChallengeState State = new ChallengeState();
		

		public static readonly string SuccessLogPrefix = " [Y] "; 
		public static readonly string FailLogPrefix = " [N] ";

		public ChallengeManager() 
		{
	        
		}
    

			#region Dependency Injection  

		[Inject]
		public ChallengeAutoDeclineSignal ChallengeAutoDeclineSignal { get; set; }
	
		[Inject]
		public OnChatMessageReceivedSignal OnChatMessageReceivedSignal { get; set; }

		[Inject]
		public OnChallengeStatusChangedSignal ChallengeStatusChangedSignal { get; set;}

		[Inject]
		public ChallengeShowScreenSignal ChallengeShowScreenSignal { get; set; }

		[Inject]
		public ChallengeGetReadyForPlaySignal ChallengeGetReadyForPlaySignal { get; set; }

		[Inject]
		public ChallengeReadyForPlaySignal ChallengeReadyForPlaySignal { get; set; }

		[Inject]
		public ILocalizer Localizer { get; set; }

		#endregion

		#region Properties
		public string ChallengeID
		{
			get{
				return State.ChallengeID;
			}
		}

		public ChallengeStatus CurrentStatus
		{
			get{
				return State.Status;
			}
		}

		public string CurrentPersonaID
		{
			get{
				return State.PersonaID;
			}
		}

		public string GameMetadataPlayer
		{
			get {
				return State.GameMetadataPlayer;
			}
			set {
				State.GameMetadataPlayer = value;
			}
		}

		public string GameMetadataOpponent
		{
			get {
				return State.GameMetadataOpponent;
			}
		}

		#endregion

		// Internal Actions
		private void ClearMetadata()
		{
			State.GameMetadataOpponent = String.Empty;
			State.GameMetadataPlayer = String.Empty;
		}

		private void ResetId()
		{
			State.ChallengeID = String.Empty;
		}

		/// <summary>
		/// Metadata and id are cleared before the status change, so the state handed to listeners
		/// already shows an empty challenge.
		/// </summary>
		public void ClearChallenge()
		{
			ClearMetadata();
			ResetId();
			ChangeState(ChallengeStatus.None, String.Empty);
		}

		/// <summary>
		/// The persona ID is always overwritten, but the log and OnChallengeStatusChangedSignal
		/// fire only on a real change. For example, ChangeState(None, "") while already None just
		/// clears PersonaID silently.
		/// </summary>
		public void ChangeState(ChallengeStatus status, String personaID)
		{
			State.PersonaID = personaID;

			if (State.Status != status)
			{
				State.Status = status;
				IxlaRiaLog.Log("Challenge Status Changed : " + status + " LocalMeta=[" + State.GameMetadataPlayer + "] OtherMeta=[" + State.GameMetadataOpponent + "]");
				ChallengeStatusChangedSignal.Dispatch(State);
			}
		}

		/// <summary>
		/// Gives the challenge a fresh GUID string. The send commands read ChallengeID when they
		/// are constructed, so it must be set before one is built.
		/// </summary>
		public void GenerateNewId()
		{
			State.ChallengeID = Guid.NewGuid().ToString();
		}

		//Logic for asking for permissions

		public bool CanSendInvite(string personaID, out string reason)
		{
			return CanStartChallenge(personaID, out reason);
		}

		/// <summary>
		/// Adds one rule to the sending check: an incoming invite is refused while the local player
		/// is Preparing, although sending from Preparing is allowed.
		/// </summary>
		public bool CanReceiveChallenge(string personaID, out string reason)
		{
			return CanStartChallenge(personaID, out reason) && CurrentStatus != ChallengeStatus.Preparing;
		}

		// Can start a challenge if they are a friend and available to challenge
		private bool CanStartChallenge(string personaID, out string reason)
		{
			
			// Only None and Preparing count as free. The checks run in order, and the first
			// failure sets reason and returns false.
			if (CurrentStatus != ChallengeStatus.None && CurrentStatus != ChallengeStatus.Preparing)
			{
				reason = "Already In Challenge";
				return false;
			}

			FriendRecord friend =  GetFriendRecord(personaID);
			// A null record means the persona is not in the Friends database.
			if (friend == null)
			{
				reason = "Not A Friend";
				return false;
			}

			// Failing here also posts a local auto-decline chat message, so this guard has a
			// visible side effect.
			if (!IsFriendAvailableToChallenge(friend))
			{
				reason = "Friend Is Busy";
				SimulateLocalAutoDeclineMessage(personaID);
				return false;
			}
			reason = String.Empty; 
			return true;
		}


		// Invite Received From Other Player
		public bool CanAcceptChallenge(string personaID)
		{
			return CurrentPersonaID == personaID && CurrentStatus == ChallengeStatus.ChallengeReceived;
		}

		// Invite Sent by Our Player
		public bool CanReceiveAcceptChallenge(string personaID)
		{
			return CurrentPersonaID == personaID && CurrentStatus == ChallengeStatus.ChallengeSent;
		}

		public bool CanDeclineChallenge(string personaID)
		{
			// Declining or cancelling applies from any active phase, including after acceptance,
			// but only for the current opponent.
			return CurrentPersonaID == personaID && 
				(
					CurrentStatus == ChallengeStatus.ChallengeSent || 
					CurrentStatus == ChallengeStatus.ChallengeReceived ||
					CurrentStatus == ChallengeStatus.ChallengeAccepted
				);
		}

		public bool ShouldAutoDeclineInviteChallenge(string personaID)
		{
			// Depends only on local state: any status other than None (Preparing included), or a
			// local presence that is not challengeable.
			return CurrentStatus != ChallengeStatus.None || (!IsLocalPlayerAvailableToChallenge()); 
		}

		public bool ShouldAutoDeclineAcceptChallenge(string personaID)
		{// Should not change personaID
			// Auto-decline when the accept comes from someone other than the current opponent,
			// when we are unavailable, or when we are in None or ChallengeReceived. For example, a
			// repeat accept from the same persona while ChallengeAccepted falls through and is
			// logged as a duplicate.
			return (personaID != CurrentPersonaID)
				|| (!IsLocalPlayerAvailableToChallenge()) 
				|| (CurrentStatus == ChallengeStatus.ChallengeReceived) 
				|| (CurrentStatus == ChallengeStatus.None) 
				;
		}

		private bool IsLocalPlayerAvailableToChallenge()
		{
			return IxlaRiaUser.StaticPlayerPresence.Challengeable;
		}

		private bool IsFriendAvailableToChallenge(FriendRecord friend)
		{
			return friend.PresenceStatus.Challengeable;
		}

		private FriendRecord GetFriendRecord(string personaID)
		{		
			FriendsDatabase friendsDatabase = SingletonMonoBehaviour<CarrotDataCore>.Instance.Find<FriendsDatabase>("Friends");
			FriendRecord friendRecord = friendsDatabase.GetRecordForPersonaId(personaID);
			return friendRecord;
		}

		public void OnChallengeMenuPreparing()
		{
			// Preparing can only start from None; from any other status nothing changes apart from
			// a warning.
			if (CurrentStatus == ChallengeStatus.None)
			{
				ChangeState(ChallengeStatus.Preparing, String.Empty);
			}
			else
			{
				UnityEngine.Debug.LogWarning("ChallengeManager : Attempted to set preparing state from " + CurrentStatus.GetDescription());
			}
		}

		public void OnChallengeMenuClosed()
		{
			// Returns to None only from Preparing, so closing the menu does not drop an invite
			// sent or received in the meantime.
			if (CurrentStatus == ChallengeStatus.Preparing)
			{
				ChangeState(ChallengeStatus.None, String.Empty);
			}
		}

			#region Event Responses 

		public void OnReceiveChallengeMessage(NimbleService_ChallengeService.ChallengeEvent challengeEvent)
		{
			// The event string picks the handler, and an unrecognised one is only logged;
			// AutoDecline takes the cancel path.
			ChallengeMessage message = challengeEvent.Deserialize();
			IxlaRiaLog.Log("Received Challenge Event: " + message);
			Cheat_UpdateChallengeDisplay();
			if (message.Event == NimbleCommands.NimbleChallengeMessage.InviteToBattle)
			{
				OnInviteReceived(challengeEvent.SenderPersonaID, message);
			}
			else if (message.Event == NimbleCommands.NimbleChallengeMessage.CancelBattle)
			{
				OnCancelReceived(challengeEvent.SenderPersonaID);
			}
			else if (message.Event == NimbleCommands.NimbleChallengeMessage.AcceptBattle)
			{
				OnAcceptReceived(challengeEvent.SenderPersonaID, message);
			}
			else if (message.Event == NimbleCommands.NimbleChallengeMessage.AutoDeclineBattle)
			{// Treated as a cancel
				OnCancelReceived(challengeEvent.SenderPersonaID);
			}


		}

		// Invite Received from other person 
		public void OnInviteReceived(string personaID, ChallengeMessage message)
		{
			string reason;
			// Metadata is cleared before storing the sender's id and metadata, so nothing carries
			// over from an earlier challenge. The status changes before the toast and the screen
			// signal.
			if (CanReceiveChallenge(personaID, out reason))
			{
				IxlaRiaLog.Log(SuccessLogPrefix + GetType().ToString() + ": Challenge Received From " + personaID);
				ClearMetadata();
				State.ChallengeID = message.Id;
				State.GameMetadataOpponent = message.PlayerMetadata; 
				ChangeState(ChallengeStatus.ChallengeReceived, personaID);
				Cheat_UpdateChallengeDisplay(); 
				ShowChallengeToast(personaID);
				ChallengeShowScreenSignal.Dispatch(GetFriendRecord(personaID));
			}
			else
			{
				IxlaRiaLog.LogWarning(FailLogPrefix + GetType().ToString() + ": Incoming Challenge Blocked -> " + reason);
				// A blocked invite is not always answered. For example, an invite from a
				// non-friend while we are in None and challengeable is dropped without an
				// auto-decline.
				if (ShouldAutoDeclineInviteChallenge(personaID))
				{	
					IxlaRiaLog.LogWarning(FailLogPrefix + GetType().ToString() + ": Received unexpected incoming challenge invite from " + personaID);
					SendAutoDeclineMessage(personaID);
				}
			}
		}

		public void OnCancelReceived(string personaID)
		{
			IxlaRiaLog.Log(GetType().ToString() + ": Received incoming challenge cancel");
			// Passed as declined, so listeners briefly see ChallengeDeclined rather than
			// ChallengeCanceled.
			OnInviteCanceled(personaID, true);
		}

		public void OnAcceptReceived(string personaID, ChallengeMessage message)
		{
			if (CanReceiveAcceptChallenge(personaID))
			{
				IxlaRiaLog.Log(SuccessLogPrefix + GetType().ToString() + ": Challenge Accepted From " + personaID);
				// The opponent's metadata arrives with the accept. After the status change, both
				// ready-for-play signals fire with the state, get-ready first.
				State.GameMetadataOpponent = message.PlayerMetadata;
				ChangeState(ChallengeStatus.ChallengeAccepted, personaID);
				Cheat_UpdateChallengeDisplay(); 
				ChallengeGetReadyForPlaySignal.Dispatch(State);
				ChallengeReadyForPlaySignal.Dispatch(State);

			}
			else
			{
				if (ShouldAutoDeclineAcceptChallenge(personaID))
				{
					IxlaRiaLog.LogWarning(FailLogPrefix + GetType().ToString() + ": Received unexpected incoming challenge accept message from " + personaID);
					SendAutoDeclineMessage(personaID);
				}
				else
				{
					IxlaRiaLog.LogWarning(FailLogPrefix + GetType().ToString() + ": Ignoring duplicate challenge accept message from " + personaID);
				}

			}
		}

			#endregion 

			#region Actions 

		public void OnInviteSent(string personaID)
		{
			string reason;
			// Runs after the send succeeded and repeats the permission check, so a state change in
			// between only logs a warning.
			if (CanSendInvite(personaID, out reason))
			{
				IxlaRiaLog.Log(SuccessLogPrefix + GetType().ToString() + ": Challenge Sent To " + personaID);
				ChangeState(ChallengeStatus.ChallengeSent, personaID);
				Cheat_UpdateChallengeDisplay(); 
			}
			else
			{
				IxlaRiaLog.LogWarning(FailLogPrefix + GetType().ToString() + ": Cannot Invite " + personaID + " -> " + reason);
			}
		}

		public void OnInviteAccepted(string personaID)
		{
			if (CanAcceptChallenge(personaID))
			{
				IxlaRiaLog.Log(SuccessLogPrefix + GetType().ToString() + ": Challenge Accepted To " + personaID);
				ChangeState(ChallengeStatus.ChallengeAccepted, personaID);
				Cheat_UpdateChallengeDisplay();
				ChallengeGetReadyForPlaySignal.Dispatch(State);
				ChallengeReadyForPlaySignal.Dispatch(State);
			
			}
			else
			{
				IxlaRiaLog.LogWarning(FailLogPrefix + GetType().ToString() + ": Invalid State to Accept Invite From " + personaID);
			}
		}
		 
		public void OnInviteCanceled(string personaID, bool wasDeclined = false)
		{
			if (CanDeclineChallenge(personaID))
			{
				IxlaRiaLog.Log(SuccessLogPrefix + GetType().ToString() + ": Challenge Denied To " + personaID);
				// Two changes in sequence: listeners see Declined or Canceled with the persona,
				// then None with an empty persona. Metadata is cleared between them, but the
				// challenge id is left as it was.
				ChangeState(wasDeclined ? ChallengeStatus.ChallengeDeclined : ChallengeStatus.ChallengeCanceled, personaID);
				ClearMetadata();
				ChangeState(ChallengeStatus.None, String.Empty);
				Cheat_UpdateChallengeDisplay();
			}
			else
			{
				IxlaRiaLog.LogWarning(FailLogPrefix + GetType().ToString() + ": Invalid State to Cancel Invite From " + personaID);
			}
		}

			#endregion
		
		public void Cheat_UpdateChallengeDisplay()
		{
			if (Debug.isDebugBuild && CarrotCheatManager.Exists)
			{
				CarrotDebugResponse.Instance.SetText("Challenge Status", State.ToString());
			}
		}

		public void SendAutoDeclineMessage(String personaID)
		{
			IxlaRiaLog.LogWarning("Sending Auto Decline Event To " + personaID);
			// Sending is handed to ChallengeAutoDeclineSignal with the target persona;
			// AutoDeclineCallback does nothing with the Command it receives.
			ChallengeAutoDeclineSignal.Dispatch(personaID, AutoDeclineCallback);
		}

		private void AutoDeclineCallback(Command command)
		{
		}

		public void SimulateLocalAutoDeclineMessage(string personaID)
		{
			IxlaRiaLog.LogWarning("Simulating Local Auto Decline Event From " + personaID);
			

			// Nothing goes over the network. A localized system chat message is made as if it came
			// from personaID, stamped with the current local ticks and dispatched to local chat
			// listeners.
			ChatEventRecord eventToShow = ChatEventRecord.CreateIncomingSystemInternalMsg(personaID, 
				Localizer.GetLocalizedStringSafe(GlobalValues.Challenge_AutoDeclineToast), System.DateTime.Now.Ticks);

			OnChatMessageReceivedSignal.Dispatch(eventToShow);
		}

		private void ShowChallengeToast(String personaID)
		{
			// Same local chat message as above but with the incoming-challenge text, used when an
			// invite is received.
			ChatEventRecord eventToShow = ChatEventRecord.CreateIncomingSystemInternalMsg(personaID, 
				Localizer.GetLocalizedStringSafe(GlobalValues.Challenge_IncomingToast), System.DateTime.Now.Ticks);

			OnChatMessageReceivedSignal.Dispatch(eventToShow);
		}
	}
}
