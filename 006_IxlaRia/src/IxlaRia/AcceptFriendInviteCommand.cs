using strange.extensions.command.impl;
using NimbleCommands;

namespace IxlaRia
{
	/// <summary>
	/// Accepts the invitation of the persona given; once the service took it, the friends menu
	/// drops the invitation.
	/// </summary>
	public class AcceptFriendInviteCommand : Command
	{
		[Inject]
		public string PersonaId { get; set; }

		[Inject]
		public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

		[Inject]
		public FriendsMenuController FriendsMenuController { get; set; }

		public override void Execute()
		{
			string personaId = PersonaId;
			IxlaRiaWrapper.StartNimbleCommand("AcceptFriendInviteCommand", new NimbleCommand_Invitation_Accept(personaId), command =>
			{
				if (command.IsSuccess)
				{
					FriendsMenuController.InviteAccepted(personaId);
				}
			});
		}
	}
}
