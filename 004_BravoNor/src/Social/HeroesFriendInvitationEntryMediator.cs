/*
 * Shows the rank profile of the person behind a friend invitation entry, filling it once at
 * registration and again each time the rank list update completes.
 */
using IxlaRia;
using BravoNor.PVP;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.Social
{
    public class HeroesFriendInvitationEntryMediator : Mediator
    {
        #region injections

        [Inject]
        public HeroesFriendInvitationEntryView View { private get; set; }

        [Inject]
        public IFriendsRankService FriendsRankService { private get; set; }

        [Inject]
        public OnUpdateFriendsRankListCompleteSignal UpdateRankSignal { private get; set; }

        #endregion

        public override void OnRegister()
        {
            UpdateRankSignal.AddListener(UpdateFriendRank);
            // Called right after subscribing, so the profile is filled without waiting for the
            // next rank update.
            UpdateFriendRank();
        }

        public override void OnRemove()
        {
            UpdateRankSignal.RemoveListener(UpdateFriendRank);
        }

        public void UpdateFriendRank()
        {
            string personaID = View.FriendInvitationEntryView.GetPersonaId();

            // Entries without a persona id are skipped, and the profile view keeps what it already
            // shows.
            if (!string.IsNullOrEmpty(personaID))
            {
                View.PlayerProfileView.SetProfileViewData(FriendsRankService.GetProfileData(personaID));
            }
        }
    }
}
