/*
 * Signal carrying a FriendRecord, bound as an injectable singleton in FriendBinder.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class AttemptRemoveFriendIfOnlineSignal : Signal<FriendRecord> {}
}
