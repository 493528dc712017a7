/*
 * Parameterless signal dispatched when a native ad's Rate action needs handling.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Draper
{
	public class RateUsAdClickedSignal : Signal { }
}
