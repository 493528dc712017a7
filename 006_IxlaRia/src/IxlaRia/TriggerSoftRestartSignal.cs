using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Restarts the app's flow without quitting, after the identity changed.
	/// </summary>
	public class TriggerSoftRestartSignal : Signal {}
}
