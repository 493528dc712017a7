/*
 * Signal whose only payload is a callback that receives a Command.
 */
using Carrot;
using System;
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class ChallengeAcceptSignal: Signal<Action<Command>>  
	{

	}
}
