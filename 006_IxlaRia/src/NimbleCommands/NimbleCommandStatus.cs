/*
 * Adds Nimble-specific failure codes as string constants on top of CommandStatus. Commands assign
 * them to status, e.g. ChallengeInvalidState when a challenge message is rejected and NotConnected
 * when anonymous initialization fails.
 */
using Carrot;

namespace NimbleCommands{
	public sealed class NimbleCommandStatus : CommandStatus {
		public static readonly string Fail_NotConnected = "NotConnected";
		public static readonly string Fail_PersonaConflict = "PersonaConflict";	
		public static readonly string Fail_NimbleNotReady = "NimbleNotReady";	
		public static readonly string Fail_PersonaNameInvalid = "PersonaNameInvalid";
		public static readonly string Fail_ChallengeInvalidState = "ChallengeInvalidState";
		public static readonly string Fail_PersonaNameDuplicate = "PersonaNameDuplicate";
		public static readonly string Fail_InviteeAlreadyFriend = "InviteeAlreadyFriend";
		public static readonly string Fail_InviteeIsSelf = "InviteeIsSelf";
	}
}
