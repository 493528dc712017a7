using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Runs CachePlayerIdentityCommand, which keeps the signed-in persona for the next start.
	/// </summary>
	public class CachePlayerIdentitySignal : Signal {}
}
