using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// The app allows (true) or holds back (false) the identity reconciliation screen.
	/// </summary>
	public class OnAllowIdentityReconciliationScreenSignal : Signal<bool> {}
}
