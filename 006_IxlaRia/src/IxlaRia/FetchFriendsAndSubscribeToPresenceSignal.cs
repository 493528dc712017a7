using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Fetches the friends list and subscribes to the friends' presence.
	/// </summary>
	public class FetchFriendsAndSubscribeToPresenceSignal : Signal {}
}
