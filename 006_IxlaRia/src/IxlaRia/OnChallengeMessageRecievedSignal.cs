/*
 * Signal carrying one incoming challenge event from the challenge service.
 */
using Carrot;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
namespace IxlaRia
{
	public class OnChallengeMessageRecievedSignal : Signal<NimbleService_ChallengeService.ChallengeEvent>
	{
	}
}
