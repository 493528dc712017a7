/*
 * Stores the injected string as the local player's challenge metadata, which later outgoing
 * challenge messages carry as PlayerMetadata.
 */
using strange.extensions.command.impl;
namespace IxlaRia
{
	public class ChallengeSetLocalMetadataCommand : Command 
	{

		[Inject]
		public ChallengeManager ChallengeManager { get; set; }

		[Inject]
		public string Metadata { get; set; }

		public override void Execute()
		{
			IxlaRiaLog.Log("Setting Local Challenge Metadata : [" + Metadata + "]");
			ChallengeManager.GameMetadataPlayer = Metadata;
		}
	}
}
