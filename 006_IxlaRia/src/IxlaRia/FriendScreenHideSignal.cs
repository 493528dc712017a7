/*
 * Parameterless signal routed by FriendBinder to FriendScreenHideCommand.
 */
namespace IxlaRia
{
	public class FriendScreenHideSignal : strange.extensions.signal.impl.Signal {}
}
