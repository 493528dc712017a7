/*
 * Signal carrying a persona ID string and a callback that receives a Command.
 */
using Carrot;
using System;
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class ChallengeInviteSignal: Signal<string, Action<Command>>  
	{
	}
}
