/*
 * Parameterless signal that FriendBinder routes to FetchFriendInboundInvitesCommand.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class FetchInboundInvitationsSignal : Signal {}
}
