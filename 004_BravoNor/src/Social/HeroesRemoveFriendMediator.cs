/*
 * Mediates the remove-friend view: it shows the friend's display name and fills the PvP profile
 * widget from IFriendsRankService. It refreshes when the inner remove-friend view receives a
 * friend record and each time the friend rank update signal fires. It also refreshes at
 * registration if a record is already set. Listeners added in OnRegister are removed in OnRemove.
 */
using strange.extensions.mediation.impl;

namespace BravoNor.Social
{
    public class HeroesRemoveFriendMediator : Mediator
    {
        [Inject]
        public HeroesRemoveFriendView View { private get; set; }

        [Inject]
        public IFriendsRankService FriendsRankService { private get; set; }

        [Inject]
        public OnUpdateFriendsRankListCompleteSignal UpdateRankSignal { private get; set; }
        
        public override void OnRegister()
        {
            View.RemoveFriendView.OnFriendRecordSetSignal.AddListener(HandleFriendRecordSetSignal);
            UpdateRankSignal.AddListener(UpdateFriendRank);
            
            // A record set before registration has no signal left to catch, so it is applied here
            // directly.
            if(View.RemoveFriendView.FriendRecord != null)
            {
                SetFriendProfileFromRemoveFriendView();
            }
        }
        
        public override void OnRemove()
        {
            View.RemoveFriendView.OnFriendRecordSetSignal.RemoveListener(HandleFriendRecordSetSignal);
            UpdateRankSignal.RemoveListener(UpdateFriendRank);
        }
        
        private void HandleFriendRecordSetSignal()
        {
            SetFriendProfileFromRemoveFriendView();
        }

        private void SetFriendProfileFromRemoveFriendView()
        {
            View.FriendName.text = View.RemoveFriendView.FriendRecord.DisplayName;
            UpdateFriendRank();
        }

        public void UpdateFriendRank()
        {
            // The rank signal can fire before any friend record exists; nothing is updated then.
            if (View.RemoveFriendView.FriendRecord == null)
            {
                return;
            }

            string personaId = View.RemoveFriendView.FriendRecord.PersonaId;

            // A record with no persona id leaves the profile widget unchanged.
            if (!string.IsNullOrEmpty(personaId))
            {
                View.PvpProfileInstantiatingView.SetProfileViewData(FriendsRankService.GetProfileData(personaId));
            }
        }
    }
}
