using strange.extensions.command.impl;
using NimbleCommands;

namespace IxlaRia
{
	/// <summary>
	/// Loads the invitations others sent to the player into the invitations database.
	/// </summary>
	public class FetchFriendInboundInvitesCommand : Command
	{
		[Inject]
		public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

		public override void Execute()
		{
			IxlaRiaWrapper.StartNimbleCommand("FetchFriendInboundInvitesCommand", new NimbleCommand_UpdateInvitationsDatabase(), null);
		}
	}
}
