using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// The app is quitting.
	/// </summary>
	public class OnApplicationQuitSignal : Signal {}
}
