/*
 * FriendRecord signal routed by FriendBinder to ShowRemoveFriendCommand.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class ShowRemoveFriendSignal : Signal<FriendRecord> {}
}
