using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Loads the social data again, as at the end of the start-up.
	/// </summary>
	public class InitiateRefetchOfSocialDataSignal : Signal {}
}
