/*
 * ChallengeManager dispatches this with the challenger's friend record when an invite arrives.
 */
using Carrot;
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class ChallengeShowScreenSignal: Signal<FriendRecord>
	{
	}
}
