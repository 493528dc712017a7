/*
 * Declares four signals: two carry the challenge state when play is readied, one a local metadata
 * string, one nothing.
 */
using Carrot;
using UnityEngine;
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class ChallengeGetReadyForPlaySignal : Signal<ChallengeState>
	{
	}

	public class ChallengeReadyForPlaySignal : Signal<ChallengeState>
	{
	}

	public class ChallengeSetLocalMetadataSignal : Signal<string>
	{
	}
	
	public class ChallengeClearSignal : Signal
	{
	}
}
