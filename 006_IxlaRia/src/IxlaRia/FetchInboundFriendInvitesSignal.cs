using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Fetches the invitations others sent to the player (at the end of the start-up and when a
	/// new one is announced). Bound apart from FetchInboundInvitationsSignal, so each dispatch
	/// fetches once.
	/// </summary>
	public class FetchInboundFriendInvitesSignal : Signal {}
}
