using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// A cheat: acts as if the identity service had reported a persona conflict.
	/// </summary>
	public class FakeIdentityConflictSignal : Signal {}
}
