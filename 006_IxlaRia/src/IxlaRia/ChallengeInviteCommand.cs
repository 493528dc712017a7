using System;
using strange.extensions.command.impl;
using NimbleCommands;

namespace IxlaRia
{
	/// <summary>
	/// Sends a challenge to the friend given; the callback gets the send command.
	/// </summary>
	public class ChallengeInviteCommand : Command
	{
		[Inject]
		public string PersonaId { get; set; }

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
			IxlaRiaWrapper.StartNimbleCommand(ChallengeService.MessageCustomType, new NimbleCommand_SendChallengeInvite(PersonaId, ChallengeManager), Callback);
		}
	}
}
