using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// The app went to the background.
	/// </summary>
	public class OnApplicationPausedSignal : Signal {}
}
