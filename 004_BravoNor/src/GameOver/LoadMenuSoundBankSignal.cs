/*
 * Parameterless signal type. Dispatching it passes no data to its listeners.
 */
using UnityEngine;
using BravoNor.Application;
using strange.extensions.context.api;
using strange.extensions.signal.impl;
using BravoNor.Common;
using BravoNor.Identity;

namespace BravoNor.GameOver
{
	public class LoadMenuSoundBankSignal : Signal {}
}
