/*
 * View holding a destination and a signal that HandleButtonPressed dispatches with no arguments.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace BravoNor.Common
{
	public class NavigationButtonView : View
	{
		public NavigationType Destination;

		public readonly Signal PressedSignal = new Signal();

		public void HandleButtonPressed()
		{
			PressedSignal.Dispatch();
		}
	}
}
