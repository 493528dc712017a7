using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Settles the identity conflict with the persona id given.
	/// </summary>
	public class ResolveIdentityConflictSignal : Signal<string> {}
}
