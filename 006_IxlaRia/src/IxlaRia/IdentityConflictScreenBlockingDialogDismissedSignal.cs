using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// The blocking dialog of the identity conflict screen was closed; true when the identity changed.
	/// </summary>
	public class IdentityConflictScreenBlockingDialogDismissedSignal : Signal<bool> {}
}
