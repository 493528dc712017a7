using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Shows the identity reconciliation for a persona conflict.
	/// </summary>
	public class ReconcilePersonaConflictSignal : Signal {}
}
