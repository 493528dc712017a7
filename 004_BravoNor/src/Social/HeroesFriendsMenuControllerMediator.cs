/*
 * Connects the friends menu to the rank service. It requests a fresh rank list on registration, on
 * enable and whenever a friend is added, and refreshes the menu entries each time that update
 * completes. It also gives the injected rank service to the menu's three sort comparers so they
 * can order friends by rank. OnRemove detaches the listeners on the friends database and on the
 * completion signal.
 */
using IxlaRia;
using BravoNor.Engine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace BravoNor.Social
{
    public class HeroesFriendsMenuControllerMediator : Mediator
	{
		#region injections

		[Inject]
		public HeroesFriendsMenuControllerView View { private get; set; }

		[Inject]
		public UpdateFriendsRankListSignal UpdateFriendsRankListSignal { private get; set; }

        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapperness { private get; set; }

	    [Inject]
	    public IFriendsRankService IFriendsRankService { private get; set; }

        [Inject]
        public OnUpdateFriendsRankListCompleteSignal OnUpdateFriendsRankListCompleteSignal { private get; set; }

        #endregion
		
		/// <summary>
		/// Kept so OnRemove unsubscribes from the same signal instance that was subscribed to; it
		/// is null until OnRegister runs.
		/// </summary>
		private Signal<FriendRecord> FriendAddedSignal;


	    public override void OnRegister()
        {
            UpdateFriendsRankListSignal.Dispatch();

			FriendAddedSignal = IxlaRiaWrapperness.GetFriendsDatabase().FriendAddedSignal;
            FriendAddedSignal.AddListener(AddFriendCallback);
			OnUpdateFriendsRankListCompleteSignal.AddListener(HandleFriendRankUpdated);
            
            ProvideFriendsRankServiceToComparer(View.FriendsMenuView.OnlineComparer);
            ProvideFriendsRankServiceToComparer(View.FriendsMenuView.OfflineComparer);
            ProvideFriendsRankServiceToComparer(View.FriendsMenuView.InvitationComparer);

            // Refreshes the entries right away, so sorting uses the comparers that now have the
            // rank service.
            View.FriendsMenuView.EntriesUpdated();
        }

	    /// <summary>
	    /// Only comparers that are HeroesFriendSortComparer receive the service; any other comparer
	    /// is left as it is.
	    /// </summary>
	    private void ProvideFriendsRankServiceToComparer(SortComparerBase onlineComparer)
	    {
	        HeroesFriendSortComparer onlineFriendSortComparer = onlineComparer as HeroesFriendSortComparer;
	        if (onlineFriendSortComparer != null)
	        {
	            onlineFriendSortComparer.IFriendsRankService = IFriendsRankService;
	        }
	    }

	    /// <summary>
	    /// Unity calls OnEnable on every activation; the null check skips the dispatch while the
	    /// signal property is still unset.
	    /// </summary>
	    public void OnEnable()
	    {
	        if (UpdateFriendsRankListSignal != null)
	        {
	            UpdateFriendsRankListSignal.Dispatch();
	        }
	    }

	    public override void OnRemove()
        {
			// Guarded because the signal is only fetched in OnRegister.
			if (FriendAddedSignal != null)
			{
				FriendAddedSignal.RemoveListener(AddFriendCallback);
			}

			OnUpdateFriendsRankListCompleteSignal.RemoveListener(HandleFriendRankUpdated);
		}

		private void HandleFriendRankUpdated () 
		{
			View.FriendsMenuView.EntriesUpdated ();
		}

		/// <summary>
		/// A new friend needs a rank, so the whole rank list is requested again.
		/// </summary>
		private void AddFriendCallback(FriendRecord friendRecord)
        {
            UpdateFriendsRankListSignal.Dispatch();
        }
    }
}
