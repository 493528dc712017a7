/*
 * ChallengeManager dispatches this with a persona ID and a Command callback.
 */
using Carrot;
using System;
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class ChallengeAutoDeclineSignal: Signal<string, Action<Command>>  
	{
	}
}
