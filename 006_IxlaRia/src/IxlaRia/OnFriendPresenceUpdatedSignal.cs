using UnityEngine;
using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Signal triggered when presence status changed
	/// </summary>
	public class OnFriendPresenceUpdatedSignal : Signal<FriendRecord> {}
}
