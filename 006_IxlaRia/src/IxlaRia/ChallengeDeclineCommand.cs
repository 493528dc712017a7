using System;
using strange.extensions.command.impl;
using NimbleCommands;

namespace IxlaRia
{
	/// <summary>
	/// Declines (or cancels) the current challenge with its friend.
	/// </summary>
	public class ChallengeDeclineCommand : Command
	{
		[Inject]
		public Action<Carrot.Command> Callback { get; set; }

		[Inject]
		public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

		[Inject]
		public ChallengeManager ChallengeManager { get; set; }

		[Inject]
		public NimbleService_ChallengeService ChallengeService { get; set; }

		public override void Execute()
		{
			// Same owner and target as accepting. Declining an invite this player sent cancels it.
			IxlaRiaWrapper.StartNimbleCommand(ChallengeService.MessageCustomType, new NimbleCommand_SendChallengeDecline(ChallengeManager.CurrentPersonaID, ChallengeManager), Callback);
		}
	}
}
