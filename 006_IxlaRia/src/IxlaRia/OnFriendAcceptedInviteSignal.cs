/*
 * FriendRecord signal routed by FriendBinder to FriendHasAcceptedInviteCommand.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace IxlaRia
{
    public class OnFriendAcceptedInviteSignal : Signal<FriendRecord> {}
}
