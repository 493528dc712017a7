/*
 * ChallengeManager dispatches this with its state whenever the status actually changes.
 */
using Carrot;
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class OnChallengeStatusChangedSignal: Signal<ChallengeState>
	{
			 
	}
}
