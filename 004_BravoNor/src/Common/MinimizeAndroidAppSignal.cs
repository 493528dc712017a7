/*
 * Empty Signal subclass; because it is its own type, it can be bound and injected separately.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Common
{
	public class MinimizeAndroidAppSignal : Signal
	{
	}
}
