/*
 * Sends the injected challenge state to Nimble tracking as a custom event, but only for the
 * statuses in VALID_STATES. The parameter array carries a fixed "challenge" tag, the lower-cased
 * status description, the challenge id and the persona ID.
 */
using Carrot;
using strange.extensions.command.impl;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IxlaRia
{
	public class ChallengeSendNimbleTelemetryCommand : strange.extensions.command.impl.Command
	{
		[Inject]
		public ChallengeState ChallengeState { get; set; }

		[Inject]
		public NimbleTracking NimbleTracking { get; set; }

		private const string CHALLENGE_EVENT_ID = "80087";
		private const string CHALLENGE_EVENT_NAME = "Challenge";

		public override void Execute()
		{
			IxlaRiaLog.Log("Sending challenge state to nimble telemetry : [" + ChallengeState + "]");

			if (IsValidState())
			{
				String challengeStatus = ChallengeState.Status.GetDescription();
				Dictionary<string, String> param = NimbleTracking.BuildNimbleParameterData(
					new string[] {"challenge", challengeStatus.ToLower(), string.Empty, ChallengeState.ChallengeID, ChallengeState.PersonaID, "persona"});
				NimbleTracking.LogCustomEvent(CHALLENGE_EVENT_ID, CHALLENGE_EVENT_NAME, param);
			}
		}

		/// <summary>
		/// Other statuses such as None, Preparing and ChallengeReceived are logged but not
		/// reported.
		/// </summary>
		private static readonly ChallengeStatus[] VALID_STATES = new ChallengeStatus[]
			{ 
				ChallengeStatus.ChallengeSent, 
				ChallengeStatus.ChallengeAccepted, 
				ChallengeStatus.ChallengeCanceled, 
				ChallengeStatus.ChallengeDeclined 
			};

		private bool IsValidState()
		{
			return VALID_STATES.Contains(ChallengeState.Status);
		}
	}
}
