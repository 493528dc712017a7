/*
 * FriendRecord signal that FriendBinder injects as a singleton and routes to
 * FriendInviteReceivedCommand.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class OnFriendInviteReceivedSignal : Signal<FriendRecord> {}
}
