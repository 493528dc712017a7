using System.Collections.Generic;
using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Fetches the game data of the personas given, for the identity reconciliation.
	/// </summary>
	public class StartFetchDataForIdentityReconciliationSignal : Signal<List<string>> {}
}
