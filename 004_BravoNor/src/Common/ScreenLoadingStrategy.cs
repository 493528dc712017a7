using System;

namespace BravoNor.Common
{
	/// <summary>
	/// How a screen request is loaded (async, blocking or not at all); the strategy dispatches its
	/// finished signal once the screen is in place.
	/// </summary>
	public interface ScreenLoadingStrategy
	{
		void Load(ScreenRequest screen, ResourceInstantiator instantiator, Action callback);

		void DispatchLoadStrategyFinishedSignal();
	}
}
