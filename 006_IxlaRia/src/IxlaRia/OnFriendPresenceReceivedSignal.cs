/*
 * Carries a presence message to FriendPresenceReceivedCommand, which injects it as
 * PresenceMessage.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class OnFriendPresenceReceivedSignal : Signal<NimblePresenceMessage> {}
}
