/*
 * Builds outgoing challenge messages and gates them on ChallengeManager's state. Each concrete
 * command picks an event string, and the shared base serializes it with the local metadata and the
 * current challenge id at construction. The message is sent only if IsMessageAllowed passes;
 * otherwise the command fails with ChallengeInvalidState. On success, OnSuccess feeds the matching
 * local action back into ChallengeManager, except for auto-decline, which changes no state.
 */
using Carrot;
using SimpleJSON;
using IxlaRia;
using strange.extensions.command.impl;
using UnityEngine;

namespace NimbleCommands
{
	public sealed class NimbleChallengeMessage
	{
		/// <summary>
		/// These strings are the wire values in ChallengeMessage.Event and are compared exactly on
		/// receipt, so both sides must use the same ones.
		/// </summary>
		public static readonly string InviteToBattle = "Invite";
		public static readonly string CancelBattle = "Cancel";
		public static readonly string AcceptBattle = "Accept";
		public static readonly string AutoDeclineBattle = "AutoDecline"; 
	}

	public abstract class NimbleCommand_SendChallengeMessage : NimbleCommand_SendMessage
	{
		protected ChallengeManager ChallengeData;

		/// <summary>
		/// The JSON payload is fixed here, so metadata or id changes made after construction do not
		/// reach this message. The base receives the persona, this payload and the "challenge" tag.
		/// </summary>
		public NimbleCommand_SendChallengeMessage(string personaID, string message, ChallengeManager challengeData) : base (personaID, ChallengeMessage.BuildChallengeMessage(message, challengeData.GameMetadataPlayer, challengeData.ChallengeID), "challenge")
		{
			ChallengeData = challengeData;
		}

		protected override void StartCommand()
		{
			string reason;
			if (IsMessageAllowed(out reason)) {
				SendMessage ();
			} 
			else 
			{
				IxlaRiaLog.LogWarning(ChallengeManager.FailLogPrefix + ToString() + ": Challenge Message " + MessageToSend + " to [" + RecipientPersonaID + "] Invalid -> " + reason);
				// The message is not sent; the command finishes with the ChallengeInvalidState
				// status.
				status = NimbleCommandStatus.Fail_ChallengeInvalidState;
				OnDone();
			}
		}

		protected abstract bool IsMessageAllowed(out string reason);
	}

	public class NimbleCommand_SendChallengeInvite : NimbleCommand_SendChallengeMessage
	{
		public NimbleCommand_SendChallengeInvite(string personaID, ChallengeManager challengeData) : 
			base(personaID, NimbleChallengeMessage.InviteToBattle, challengeData) {}

		protected override bool IsMessageAllowed(out string reason)
		{
			reason = string.Empty;
			return ChallengeData.CanSendInvite(RecipientPersonaID, out reason);
		}

		public override void OnSuccess()
		{
			ChallengeData.OnInviteSent(RecipientPersonaID);
		}

		public override string ToString()
		{
			return string.Format("[NimbleCommand_SendChallengeInvite]");
		}
	}

	public class NimbleCommand_SendChallengeAccept : NimbleCommand_SendChallengeMessage
	{
		public NimbleCommand_SendChallengeAccept(string personaID, ChallengeManager challengeData) :
			base(personaID, NimbleChallengeMessage.AcceptBattle, challengeData) {}

		protected override bool IsMessageAllowed(out string reason)
		{
			reason = string.Empty;
			// Reason stays empty here, so a rejection log shows no reason text.
			return ChallengeData.CanAcceptChallenge(RecipientPersonaID) && ChallengeData.CurrentStatus == ChallengeStatus.ChallengeReceived;
		}

		public override void OnSuccess()
		{
			ChallengeData.OnInviteAccepted(RecipientPersonaID);
		}

		public override string ToString()
		{
			return string.Format("[NimbleCommand_SendChallengeAccept]");
		}
	}

	public class NimbleCommand_SendChallengeDecline : NimbleCommand_SendChallengeMessage
	{
		public NimbleCommand_SendChallengeDecline(string personaID, ChallengeManager challengeData) : 
			base(personaID, NimbleChallengeMessage.CancelBattle, challengeData) {}
	
		protected override bool IsMessageAllowed(out string reason)
		{
			reason = string.Empty;
			// Used to decline a received invite and to cancel a sent or accepted one; the other
			// side gets Cancel and handles it as a decline.
			return ChallengeData.CanDeclineChallenge(RecipientPersonaID)
			 && !string.IsNullOrEmpty(RecipientPersonaID);
		}

		public override void OnSuccess()
		{
			ChallengeData.OnInviteCanceled(RecipientPersonaID);
		}

		public override string ToString()
		{
			return string.Format("[NimbleCommand_SendChallengeDecline]");
		}
	}
 	
	public class NimbleCommand_SendChallengeAutoDecline : NimbleCommand_SendChallengeMessage
	{
		public NimbleCommand_SendChallengeAutoDecline(string personaID, ChallengeManager challengeData) :
			base(personaID, NimbleChallengeMessage.AutoDeclineBattle, challengeData) {}

		/// <summary>
		/// Auto-decline changes no local state on success.
		/// </summary>
		override public void OnSuccess (){}

		protected override bool IsMessageAllowed(out string reason)
		{
			reason = string.Empty;
			// Only requires a recipient, so it can go out in any challenge state, e.g. to reject
			// an unexpected accept.
			return !string.IsNullOrEmpty(RecipientPersonaID);
		}

		public override string ToString()
		{
			return string.Format("[NimbleCommand_SendChallengeAutoDecline]");
		}
	}

}
