/*
 * Signal with one string payload; FriendBinder routes it to AcceptFriendInviteCommand.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class AcceptFriendInviteSignal : Signal<string> {}
}
