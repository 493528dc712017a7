/*
 * Signal carrying the id of a card whose play was rejected.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
	public class FailedToPlayCardSignal : Signal<int>
	{

	}
}
