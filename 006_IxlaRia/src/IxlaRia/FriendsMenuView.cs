/*
 * Shows friends in three sorted lists (pending invitations, online and offline) and tells the
 * login upsell panel when all three are empty. Each add or remove refreshes the list it touched
 * right away, unless a bulk change is open. Callers batch updates between BeginBulkChange and
 * EndBulkChange, and EndBulkChange refreshes all three lists once at the end. Each list starts
 * hidden and is shown only after a refresh finds entries in it.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace IxlaRia
{
	public class FriendsMenuView : ScreenView
	{
		/// <summary>
		/// Comparers are assigned before any entry can be added, and all three lists start hidden,
		/// so an empty section stays hidden until a refresh finds entries.
		/// </summary>
		protected override void Awake()
		{
			base.Awake();
			this.InvitationsListView.SetSortComparer(this.InvitationComparer);
			this.OnlineListView.SetSortComparer(this.OnlineComparer);
			this.OfflineListView.SetSortComparer(this.OfflineComparer);
			this.InvitationsListView.SetVisibility(false);
			this.OnlineListView.SetVisibility(false);
			this.OfflineListView.SetVisibility(false);
		}

		public void SetLocalizer(ILocalizer localizer)
		{
			this.InvitationsListView.SetLocalizer(localizer);
			this.OnlineListView.SetLocalizer(localizer);
			this.OfflineListView.SetLocalizer(localizer);
		}

		/// <summary>
		/// Until EndBulkChange runs, adds and removes skip their refresh, so every Begin needs a
		/// matching End.
		/// </summary>
		public void BeginBulkChange()
		{
			this.BulkChangeMode = true;
		}

		/// <summary>
		/// The flag is cleared first, then each list is refreshed once, so a batch of, say, 50 adds
		/// costs three refreshes instead of 50.
		/// </summary>
		public void EndBulkChange()
		{
			this.BulkChangeMode = false;
			this.UpdateListViewAfterChange(this.OnlineListView);
			this.UpdateListViewAfterChange(this.OfflineListView);
			this.UpdateListViewAfterChange(this.InvitationsListView);
		}

		private void UpdateListViewAfterChange(FriendsListView listView)
		{
			this.CheckAndUpdateVisibilityForEmpty(listView);
			listView.EntriesUpdated();
		}

		/// <summary>
		/// A list is shown only when it has entries; for example, removing the last invitation
		/// hides the invitations section. The upsell's no-friends state is recomputed on every
		/// call.
		/// </summary>
		private void CheckAndUpdateVisibilityForEmpty(FriendsListView view)
		{
			view.SetVisibility(!view.IsListEmpty());
			this.SetFriendsStatus();
		}

		public void SetCoppaStatus(bool isCoppaCompliant)
		{
			this.LoginUpsellView.SetCoppaStatus(isCoppaCompliant);
		}

		/// <summary>
		/// This is true only when all three lists are empty, so a single pending invitation counts
		/// as having friends.
		/// </summary>
		public void SetFriendsStatus()
		{
			bool noFriends = this.InvitationsListView.IsListEmpty() && this.OnlineListView.IsListEmpty() && this.OfflineListView.IsListEmpty();
			this.LoginUpsellView.SetNoFriends(noFriends);
		}

		public void AddInvitation(FriendRecord entry, View entryView)
		{
			this.InvitationsListView.AddEntry(entry, entryView);
			if (!this.BulkChangeMode)
			{
				this.UpdateListViewAfterChange(this.InvitationsListView);
			}
		}

		public void RemoveInvitation(string personaId)
		{
			this.InvitationsListView.RemoveEntry(personaId);
			if (!this.BulkChangeMode)
			{
				this.UpdateListViewAfterChange(this.InvitationsListView);
			}
		}

		public void AddOnlineFriend(FriendRecord entry, View entryView)
		{
			this.OnlineListView.AddEntry(entry, entryView);
			if (!this.BulkChangeMode)
			{
				this.UpdateListViewAfterChange(this.OnlineListView);
			}
		}

		public FriendEntryView GetOnlineFriendView(string personaId)
		{
			return this.OnlineListView.GetView(personaId) as FriendEntryView;
		}

		public void RemoveOnlineFriend(string personaId)
		{
			this.OnlineListView.RemoveEntry(personaId);
			if (!this.BulkChangeMode)
			{
				this.UpdateListViewAfterChange(this.OnlineListView);
			}
		}

		/// <summary>
		/// Entries in the offline list get their challenge and chat buttons disabled; views that
		/// are not a FriendEntryView are added without this step.
		/// </summary>
		public void AddOfflineFriend(FriendRecord entry, View entryView)
		{
			this.OfflineListView.AddEntry(entry, entryView);
			FriendEntryView friendEntryView = entryView as FriendEntryView;
			if (friendEntryView != null)
			{
				friendEntryView.DisableChallengeButton();
				friendEntryView.DisableChatButton();
			}
			if (!this.BulkChangeMode)
			{
				this.UpdateListViewAfterChange(this.OfflineListView);
			}
		}

		public FriendEntryView GetOfflineFriendView(string personaId)
		{
			return this.OfflineListView.GetView(personaId) as FriendEntryView;
		}

		public void RemoveOfflineFriend(string personaId)
		{
			this.OfflineListView.RemoveEntry(personaId);
			if (!this.BulkChangeMode)
			{
				this.UpdateListViewAfterChange(this.OfflineListView);
			}
		}

		/// <summary>
		/// Refreshes the entries of all three lists but, unlike UpdateListViewAfterChange, leaves
		/// visibility and the upsell state unchanged.
		/// </summary>
		public void EntriesUpdated()
		{
			this.InvitationsListView.EntriesUpdated();
			this.OnlineListView.EntriesUpdated();
			this.OfflineListView.EntriesUpdated();
		}

		public GameObject GetInvitationViewParent()
		{
			return this.InvitationsListView.gameObject;
		}

		public GameObject GetOnlineListViewParent()
		{
			return this.OnlineListView.gameObject;
		}

		public GameObject GetOfflineListViewParent()
		{
			return this.OfflineListView.gameObject;
		}

		/// <summary>
		/// Empties the lists without updating visibility or the upsell state; a later single change
		/// or EndBulkChange does that.
		/// </summary>
		public void Clear()
		{
			this.InvitationsListView.Clear();
			this.OnlineListView.Clear();
			this.OfflineListView.Clear();
		}

		[SerializeField]
		public FriendsListView InvitationsListView;

		[SerializeField]
		public FriendsListView OnlineListView;

		[SerializeField]
		public FriendsListView OfflineListView;

		[SerializeField]
		public LoginUpsellView LoginUpsellView;

		[SerializeField]
		public SortComparerBase OnlineComparer;

		[SerializeField]
		public SortComparerBase OfflineComparer;

		[SerializeField]
		public SortComparerBase InvitationComparer;

		/// <summary>
		/// Set between BeginBulkChange and EndBulkChange; while it is true, single-entry changes
		/// defer their refresh.
		/// </summary>
		private bool BulkChangeMode;
	}
}
