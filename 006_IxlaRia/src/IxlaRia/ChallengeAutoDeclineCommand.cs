using System;
using strange.extensions.command.impl;
using NimbleCommands;

namespace IxlaRia
{
	/// <summary>
	/// Tells the friend given that their challenge was turned down without the player being asked.
	/// </summary>
	public class ChallengeAutoDeclineCommand : Command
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
			IxlaRiaWrapper.StartNimbleCommand(ChallengeService.MessageCustomType, new NimbleCommand_SendChallengeAutoDecline(PersonaId, ChallengeManager), Callback);
		}
	}
}
