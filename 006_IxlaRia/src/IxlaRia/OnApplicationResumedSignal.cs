using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// The app came back from the background.
	/// </summary>
	public class OnApplicationResumedSignal : Signal {}
}
