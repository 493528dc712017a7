/*
 * Signal type whose listeners receive one FriendRecord each time it is dispatched.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class ChatWithFriendSignal : Signal<FriendRecord> {}
}
