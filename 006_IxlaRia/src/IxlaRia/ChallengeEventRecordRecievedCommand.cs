/*
 * Hands an injected incoming challenge event to ChallengeManager.OnReceiveChallengeMessage, which
 * decodes it and routes it by event type.
 */
using IxlaRia;
using strange.extensions.command.impl;
namespace IxlaRia
{
	internal class ChallengeEventRecordRecievedCommand : Command
	{
		#region Injections
		[Inject] public NimbleService_ChallengeService.ChallengeEvent Message { get; set; }
		[Inject] public ChallengeManager ChallengeManager { get; set; }
		#endregion

		public override void Execute()
		{	
			ChallengeManager.OnReceiveChallengeMessage(Message);
		}
	}
}
