/*
 * Builds and maintains the friends menu. The first Show gathers invitation and friend records from
 * the CarrotDataCore databases. It requests display names for records whose name still has the
 * default length. Only after that reply, or when no lookup is needed, does it load the view and
 * fill it inside a bulk change. Friends sit in either an online or an offline list keyed by
 * persona id. Presence changes move an entry between the lists, creating it on first sight or
 * refreshing its chat/remove buttons. Cheat methods fabricate records numbered from a shared
 * static counter.
 */
using System;
using System.Collections.Generic;
using Carrot;
using UnityEngine;
using strange.extensions.injector.api;

namespace IxlaRia
{
    public class FriendsMenuController
    {
        [Inject]
        public IScreenLoader ScreenLoader { get; set; }

		[Inject]
		public IxlaRiaUser IxlaRiaUser { get; set; }
		
		[Inject]
		public IxlaRiaTelemetryModel IxlaRiaTelemetryModel { get; set; }
		
		[Inject]
		public RemoveFriendSignal RemoveFriendSignal { get; set; }

		[Inject]
		public OnFriendInviteReceivedSignal FriendInviteReceivedSignal { get; set; }

		[Inject]
		public OnFriendAcceptedInviteSignal FriendAcceptedInviteSignal { get; set; }

		[Inject]
		public ILocalizer Localizer { get; set; }

		private FriendsMenuView View;
		/// <summary>
		/// True while a display-name request is pending. Show checks it so repeated calls before
		/// the view exists don't start a second request.
		/// </summary>
		private bool isRequestingNames;

		/// <summary>
		/// Both references are refetched from CarrotDataCore whenever they are used to populate,
		/// and they stay null when the data core does not exist.
		/// </summary>
		private FriendsDatabase FriendsDatabase;
		private FriendsDatabase InvitationsDatabase;

		/// <summary>
		/// Static, so fabricated ids keep increasing across controller instances; deleteCounter
		/// walks the same ids upward for CheatDeleteInvitation.
		/// </summary>
		private static int counter = 0;
		private static int deleteCounter;

		public void CreateFriendsMenu()
		{
			GetUpdatedDisplayNamesForFriendsIfNotSet();
			IxlaRiaTelemetryModel.CurrentSocialFeature = IxlaRia.IxlaRiaTelemetryModel.LastSocialFeatureAccessed.FRIENDS_LIST;
		}

		private void GetUpdatedDisplayNamesForFriendsIfNotSet()
		{
			var friends = new List<FriendRecord>();
			HashSet<string> personaIds = new HashSet<string>();
			
			if (SingletonMonoBehaviour<CarrotDataCore>.Exists)
			{
				InvitationsDatabase = SingletonMonoBehaviour<CarrotDataCore>.Instance.Find<FriendsDatabase>("Invitations");
				FriendsDatabase = SingletonMonoBehaviour<CarrotDataCore>.Instance.Find<FriendsDatabase>("Friends");
			}

			if (InvitationsDatabase != null)
			{
				// Invitations come first and friends are appended after them. A persona id present
				// in both databases collapses to one entry in the HashSet request.
				friends = new List<FriendRecord>(InvitationsDatabase.FriendRecords);
			}
		    if (FriendsDatabase != null)
		    {
                friends.AddRange(FriendsDatabase.FriendRecords); 
		    }
			
			if(friends != null)
			{
				foreach(FriendRecord record in friends)
				{
					// Does the record DisplayName match the NIMBLE_DEFAULT_DISPLAY_NAME set by the NEXUS?
					if (record.DisplayName.Length == GlobalValues.LENGTH_OF_DISPLAY_NAME_SET_BY_NIMBLE_BY_DEFAULT)
					{
						// A name whose length equals the default-name length is treated as not yet
						// fetched, so its persona id is queued for lookup.
						personaIds.Add(record.PersonaId);
					}
				}
			}
			
			// With no names to fetch, the UI is built immediately instead of waiting for a
			// callback.
			if(personaIds.Count == 0 )
			{
				LoadFriendsUI();
			}
			else
			{
				isRequestingNames = true;
				// The UI is built only in OnFriendsInformationReceived, so View stays null until
				// the request returns.
				IxlaRiaWrapper.Instance.RequestPersonaForPersonaIds(personaIds,  OnFriendsInformationReceived);
			}
		}

		/// <summary>
		/// Callback for the persona display name request
		/// </summary>
		private void OnFriendsInformationReceived(Dictionary<string,NimbleBridge_NexusPersona> personaMap, NimbleBridge_Error error)
		{
			// Cleared before anything else, so Show is allowed to call CreateFriendsMenu again
			// while View is still null.
			isRequestingNames = false;
			if(error != null && !error.IsNull())
			{
				IxlaRiaLog.LogError("=> Unable to fetch display names from Nimble: " + error.GetReason() + ". Will continue showing gibberish for players :(");
			}
			else
			{
				foreach(KeyValuePair<string,NimbleBridge_NexusPersona> entry in personaMap)
				{
					// An id found in both databases updates only the invitation record, because
					// that branch is checked first.
					if(InvitationsDatabase != null && InvitationsDatabase.GetRecordForPersonaId(entry.Key) != null )
					{
						InvitationsDatabase.GetRecordForPersonaId(entry.Key).DisplayName = entry.Value.displayName;
					}
					else if(FriendsDatabase != null && FriendsDatabase.GetRecordForPersonaId(entry.Key) != null )
					{
						FriendsDatabase.GetRecordForPersonaId(entry.Key).DisplayName = entry.Value.displayName;
					}
					else
					{
                        // No friend associated with persona Id.
                    }
				}
			}
			
			// The menu is built whether or not the lookup succeeded; after an error the records
			// keep their default names.
			LoadFriendsUI();
		}
		
		private void LoadFriendsUI()
		{
			View = this.ScreenLoader.LoadScreenView<FriendsMenuView>( GlobalValues.FRIENDS_MENU_PREFAB_PATH );
			if (View != null)
			{
				View.SetLocalizer(Localizer);
			}
	        
	        // Each dispatch of the injected RemoveFriendSignal then removes that friend's entry
	        // from both lists via OnFriendRemove.
	        RemoveFriendSignal.AddListener(OnFriendRemove);
	        
        	// Invitations and friends are both added between BeginBulkChange and EndBulkChange, so
        	// every per-entry call happens inside that bracket.
        	View.BeginBulkChange();
			PopulateInvitationsFromDatabase(); 
			PopulateFriendsFromDatabase(); 
			View.EndBulkChange();
		}
		
		private void PopulateInvitationsFromDatabase()
		{
			if (View == null)
				return;
			
			if (SingletonMonoBehaviour<CarrotDataCore>.Exists)
			{
				InvitationsDatabase = SingletonMonoBehaviour<CarrotDataCore>.Instance.Find<FriendsDatabase>("Invitations");
			}
			if ( InvitationsDatabase != null )
			{
				List<FriendRecord> records = InvitationsDatabase.FriendRecords;
				for (int i = 0; i < records.Count; ++i)
				{
					AddInvitation(records[i]);
				}
			}
		}

		private void PopulateFriendsFromDatabase()
		{
			if (View == null)
				return;

		    if (SingletonMonoBehaviour<CarrotDataCore>.Exists)
		    {
                FriendsDatabase = SingletonMonoBehaviour<CarrotDataCore>.Instance.Find<FriendsDatabase>("Friends"); 
		    }
			if ( FriendsDatabase != null )
			{
				List<FriendRecord> records = FriendsDatabase.FriendRecords;
				for (int i = 0; i < records.Count; ++i)
				{
					// Each friend is routed by its current presence, which creates its entry in
					// the matching list.
					if( !records[i].PresenceStatus.IsOnline )
					{
						FriendWentOffline( records[i] );
					}
					else
					{
						FriendCameOnline( records[i] );
					}
				}
			}
		}
		
		/// <summary>
		/// Show the menu
		/// </summary>
		public void Show()
		{
			// The first Show only starts the build. If names must be fetched, View is still null
			// here and the activation below is skipped on this call.
			if ( View == null && !isRequestingNames ) 
				CreateFriendsMenu();
			
			if ( View != null ) {
				View.gameObject.SetActive( true );
				// The user's COPPA status and the friends status are pushed to the view on every
				// Show, not only when the view is built.
				View.SetCoppaStatus( IxlaRiaUser.IsCoppaCompliant );
				View.SetFriendsStatus();
			}
		}

		/// <summary>
		/// Hide the menu
		/// </summary>
		public void Hide()
		{
			if ( View != null ) 
				View.gameObject.SetActive( false );
		}

		/// <summary>
		/// Toggle visibility of the menu
		/// </summary>
		public void ToggleVisibility()
		{
			// activeSelf reads the object's own flag, so a menu hidden only through an inactive
			// parent still counts as shown and toggles to hidden.
			if ( View != null && View.gameObject.activeSelf ) {
				Hide();
			}
			else {
				Show();
			}
		}

		/// <summary>
		/// Does nothing before the view is built. Otherwise the entry view is loaded under the
		/// invitation parent and registered with the menu.
		/// </summary>
		public void AddInvitation( FriendRecord entryData )
		{
			if (View == null) 
			{
				return;
			}
			FriendInvitationEntryView entryView = ScreenLoader.LoadView<FriendInvitationEntryView>( GlobalValues.INVITATION_ENTRY_PREFAB, View.GetInvitationViewParent() );
			if ( entryView != null )
				entryView.Setup( entryData );
			View.AddInvitation( entryData, entryView );
		}

		/// <summary>
		/// Accepting and declining both just remove the invitation entry with that persona id from
		/// the view.
		/// </summary>
		public void InviteAccepted( string personaId )
		{
			View.RemoveInvitation( personaId );
		}

		public void InviteDeclined( string personaId )
		{
			View.RemoveInvitation( personaId );
		}

		/// <summary>
		/// Any offline entry is removed first, so a friend never sits in both lists. An existing
		/// online entry is reused, and only its button state is refreshed, e.g. after a COPPA flag
		/// change.
		/// </summary>
		public void FriendCameOnline( FriendRecord entryData )
		{
			if (View == null)
			{
				return;	
			}
			View.RemoveOfflineFriend( entryData.PersonaId );
			FriendEntryView onlineEntryView = View.GetOnlineFriendView( entryData.PersonaId );
			if( onlineEntryView == null )
			{
				onlineEntryView = ScreenLoader.LoadView<FriendEntryView>( GlobalValues.FRIEND_ENTRY_PREFAB, View.GetOnlineListViewParent() );
				SetupFriendEntryView(entryData, onlineEntryView);

				View.AddOnlineFriend( entryData, onlineEntryView );
			}
			else
			{
				UpdateFriendsEntryViewButtonStatus( entryData, onlineEntryView );
				View.EntriesUpdated();
			}
		}

		/// <summary>
		/// Mirror of FriendCameOnline with the online and offline lists swapped.
		/// </summary>
		public void FriendWentOffline( FriendRecord entryData )
		{
			if (View == null)
			{
				return;
			}
			View.RemoveOnlineFriend( entryData.PersonaId );

			FriendEntryView offlineEntryView = View.GetOfflineFriendView( entryData.PersonaId );

			if( offlineEntryView == null )
			{
				offlineEntryView = ScreenLoader.LoadView<FriendEntryView>( GlobalValues.FRIEND_ENTRY_PREFAB, View.GetOfflineListViewParent() );
				SetupFriendEntryView( entryData, offlineEntryView );
				View.AddOfflineFriend( entryData, offlineEntryView );
			}
			else
			{
				UpdateFriendsEntryViewButtonStatus(entryData, offlineEntryView);
				View.EntriesUpdated();
			}
		}

		private void SetupFriendEntryView( FriendRecord entryData, FriendEntryView entryView )
		{
			if ( entryView != null )
			{
				entryView.Setup( entryData );
				UpdateFriendsEntryViewButtonStatus(entryData,  entryView);
			}
		}
		
		private void OnFriendRemove(FriendRecord friend)
		{
			View.RemoveOnlineFriend(friend.PersonaId);
			View.RemoveOfflineFriend(friend.PersonaId);
		}
		
		public void OnUnreadMessageCountChanged()
		{
			if( View != null )
			{
				View.EntriesUpdated();
			}
		}
		
		/// <summary>
		/// Chat and remove are enabled only when both the local user and the friend are COPPA
		/// compliant; if either is false, both buttons are disabled.
		/// </summary>
		private void UpdateFriendsEntryViewButtonStatus(FriendRecord entryData,  FriendEntryView entryView)
		{
			bool enableChatAndRemoveFriendButton = IxlaRiaUser.IsCoppaCompliant && entryData.IsCoppaCompliant;
			entryView.ToggleChatAndRemoveFriendButton(enableChatAndRemoveFriendButton);
		}
		
		/// <summary>
		/// Finalizer that unhooks OnFriendRemove from RemoveFriendSignal when the garbage collector
		/// finalizes this controller.
		/// </summary>
		~FriendsMenuController()
		{
			if (RemoveFriendSignal != null)
			{
				RemoveFriendSignal.RemoveListener(OnFriendRemove);
			}
		}
		
		
		/// <summary>
		/// Dispatching through the signal lets FriendInviteReceivedCommand handle the fake invite
		/// as it would a real one.
		/// </summary>
		public void CheatAddInvitation()
		{
			counter++;
			FriendRecord entry = new FriendRecord(counter.ToString(), GetFakeName());
			FriendInviteReceivedSignal.Dispatch(entry);
		}
		public void CheatAddGameFriend()
		{
			counter++;
			FriendRecord entry = new FriendRecord(counter.ToString(), GetFakeName());
			// The fake record goes to the accepted-invite command and is then shown online
			// directly.
			FriendAcceptedInviteSignal.Dispatch(entry);
			FriendCameOnline(entry);
		}
		public void CheatAddFbFriend()
		{
			counter++;
			FriendRecord entry = new FriendRecord(counter.ToString(), GetFakeName());
			// The fake record is marked non-anonymous before it is shown online.
			entry.SetNonAnonymousFriend();
			FriendCameOnline(entry);
		}
		public void CheatAddGameFriendOffline()
		{
			counter++;
			FriendRecord entry = new FriendRecord(counter.ToString(), GetFakeName());
			FriendWentOffline(entry);
		}
		public void CheatAddFbFriendOffline()
		{
			counter++;
			FriendRecord entry = new FriendRecord(counter.ToString(), GetFakeName());
			entry.SetNonAnonymousFriend();
			FriendWentOffline(entry);
		}
		private string GetFakeName()
		{
			// Uses the last five digits of the current tick count, e.g. ticks ending in 12345 give
			// "name12345", so names can repeat across calls.
			string subname = System.DateTime.Now.Ticks.ToString();
			return "name"+subname.Substring(subname.Length- 5,5);
		}
		public void CheatDeleteInvitation()
		{
			// Pre-increment removes ids 1, 2, 3 and so on in turn, matching the ids the add cheats
			// built from counter. Each id is removed from all three lists.
			++deleteCounter;
			View.RemoveInvitation(deleteCounter.ToString());
			View.RemoveOnlineFriend(deleteCounter.ToString());
			View.RemoveOfflineFriend(deleteCounter.ToString());
		}
		
		public void CheatForceUpdateFriendsAndInvitations()
		{
			if (View == null)
				return;

			// Clears the view, then repopulates friends before invitations, without a bulk-change
			// bracket.
			View.Clear();
            PopulateFriendsFromDatabase();
            PopulateInvitationsFromDatabase();
		}

	}
}
