/*
 * Command that resets the injected ChallengeManager's metadata and challenge id, and sets its
 * status back to None.
 */
#define DEBUG
using strange.extensions.command.impl;
using UnityEngine;

namespace IxlaRia
{
	public class ChallengeClearCommand : Command
	{

		[Inject]
		public ChallengeManager ChallengeManager { get; set; }
		
		public override void Execute()
		{
			ChallengeManager.ClearChallenge();
		}
	}
}
