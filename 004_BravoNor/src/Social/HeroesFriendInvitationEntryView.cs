/*
 * Pairs an invitation entry with the profile view that HeroesFriendInvitationEntryMediator fills
 * with rank data.
 */
using IxlaRia;
using BravoNor.PVP;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.Social
{
    public class HeroesFriendInvitationEntryView : View
    {
        public FriendInvitationEntryView FriendInvitationEntryView;
        public PvpProfileInstantiatingView PlayerProfileView;
    }
}
