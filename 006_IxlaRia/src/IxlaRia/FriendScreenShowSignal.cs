/*
 * Parameterless signal routed by FriendBinder to FriendScreenShowCommand.
 */
namespace IxlaRia
{
	public class FriendScreenShowSignal : strange.extensions.signal.impl.Signal {}
}
