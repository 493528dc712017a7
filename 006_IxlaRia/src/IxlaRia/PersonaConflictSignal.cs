using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// The identity service found a persona conflict; the resolver settles it.
	/// </summary>
	public class PersonaConflictSignal : Signal<PersonaConflictResolverWrapper> {}
}
