/*
 * Contract for handing an Action to a main thread, with a separate Initialize step.
 */
using System;

namespace BravoNor.Engine.Utilities
{
	public interface IActionRouter
	{
		void RouteActionToMainThread(Action mainThreadAction);

		void Initialize();
	}
}
