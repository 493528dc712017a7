/*
 * Parameterless signal routed by FriendBinder to FriendScreenToggleCommand.
 */
namespace IxlaRia
{
	public class FriendScreenToggleSignal : strange.extensions.signal.impl.Signal {}
}
