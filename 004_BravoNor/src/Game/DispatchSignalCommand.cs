/*
 * Generic command that dispatches, with no arguments, whichever Signal of type T is injected, so
 * one command class serves any parameterless signal.
 */
using strange.extensions.injector.api;
using strange.extensions.signal.impl;
using BravoNor.Application;

namespace BravoNor.Game
{
	public class DispatchSignalCommand<T> : HeroesCommand
		where T : Signal
	{
		#region Injected Services
		[Inject]
		public T SignalToDispatch { private get; set; }
		#endregion // Injected Services

		public override void Execute()
		{
			SignalToDispatch.Dispatch();
		}
	}
}
