using System;
using strange.extensions.command.impl;
using NimbleCommands;

namespace IxlaRia
{
	/// <summary>
	/// Accepts the challenge of the friend the current challenge is with.
	/// </summary>
	public class ChallengeAcceptCommand : Command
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
			// The challenge service's message type is the owner. The command targets
			// ChallengeManager.CurrentPersonaID, so a current challenge must be set first.
			IxlaRiaWrapper.StartNimbleCommand(ChallengeService.MessageCustomType, new NimbleCommand_SendChallengeAccept(ChallengeManager.CurrentPersonaID, ChallengeManager), Callback);
		}
	}
}
