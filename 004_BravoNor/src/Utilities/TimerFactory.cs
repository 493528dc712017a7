/*
 * Hands out ITimer instances through a single parameterless call.
 */
using UnityEngine;
using BravoNor.Engine.Components;
using LanroNix.Utilities;

namespace BravoNor.Utilities
{
	public interface TimerFactory
	{

		ITimer GetTimer();
	}
}
