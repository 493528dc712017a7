/*
 * Payload-free signal; dispatching it only notifies its listeners.
 */
using strange.extensions.signal.impl;
namespace IxlaRia
{
	public class ChallengeScreenVisibleSignal : Signal
	{
	}
}
