using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Shows the identity reconciliation for a persona conflict that the Game Center sign-in raised.
	/// </summary>
	public class ReconcilePersonaConflictDueToGameCenterSignal : Signal {}
}
