using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// The game data of each conflicting identity has been fetched.
	/// </summary>
	public class OnCompleteFetchDataForIdentityReconciliationSignal : Signal<IdentityData[]> {}
}
