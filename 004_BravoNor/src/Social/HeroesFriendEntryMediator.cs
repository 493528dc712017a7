/*
 * Keeps a friend list entry's rank profile current. On registration it reads the entry's friend
 * record, shows that friend's profile data, and shows it again each time the rank list update
 * completes.
 */
using IxlaRia;
using BravoNor.Game;
using BravoNor.PVP;
using BravoNor.UI;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.Social
{
    public class HeroesFriendEntryMediator : Mediator
    {
        #region injections

        [Inject]
        public HeroesFriendEntryView View { private get; set; }

        [Inject]
        public IFriendsRankService FriendsRankService { private get; set; }

        [Inject]
        public OnUpdateFriendsRankListCompleteSignal UpdateRankSignal { private get; set; }

        #endregion

        private FriendRecord FriendRecord;

        public override void OnRegister()
        {
            FriendRecord = View.IxlaRiaFriendEntryView.GetFriendRecord();
            // Without a friend record, the profile stays unset and no rank listener is added.
            if (FriendRecord == null)
            {
                return;
            }

            View.PlayerProfileView.SetProfileViewData(FriendsRankService.GetProfileData(FriendRecord.PersonaId));
            UpdateRankSignal.AddListener(OnUpdateRankListCallback);
        }

        public override void OnRemove()
        {
            UpdateRankSignal.RemoveListener(OnUpdateRankListCallback);
        }

        /// <summary>
        /// Uses the record captured in OnRegister, so it always shows the friend the entry held at
        /// registration.
        /// </summary>
        public void OnUpdateRankListCallback()
        {
            View.PlayerProfileView.SetProfileViewData(FriendsRankService.GetProfileData(FriendRecord.PersonaId));
        }
    }
}
