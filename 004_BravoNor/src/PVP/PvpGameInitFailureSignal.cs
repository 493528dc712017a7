/*
 * A signal whose Dispatch passes a GameError, the same type that GameErrorMessageFactory turns
 * into a localized message.
 */
using strange.extensions.signal.impl;
using BravoNor.Core.Utilities;

namespace BravoNor.PVP
{
	public class PvpGameInitFailureSignal : Signal<GameError>
	{
	}
}
