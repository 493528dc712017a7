using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Shows the identity settings screen.
	/// </summary>
	public class ShowIdentitySettingsScreenSignal : Signal<bool> {}
}
