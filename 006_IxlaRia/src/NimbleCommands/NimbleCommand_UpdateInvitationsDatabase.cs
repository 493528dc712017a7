/*
 * Fetches up to ten inbound friend invitations and replaces the Invitations database contents with
 * them. While the records are added, a temporary listener turns each added record into an
 * OnFriendInviteReceivedSignal.
 */
using Carrot;
using SimpleJSON;
using IxlaRia;
using strange.extensions.command.impl;
using UnityEngine;
using Debug=UnityEngine.Debug;

namespace NimbleCommands
{
	public class NimbleCommand_UpdateInvitationsDatabase : NimbleCommand
	{
		private const int MaxInvitationsAllowed = 10;

		public NimbleCommand_UpdateInvitationsDatabase() {}
		
		protected override void StartCommand() 
		{
			FetchInvitationsList(0, MaxInvitationsAllowed);
		}

		public void FetchInvitationsList(int startIndex, int count) 
		{
			NimbleFriends.FetchInboundInvitations (startIndex, count, FetchInboundInvitationsCallback);
		}

		private void FetchInboundInvitationsCallback(int startIndex, int countRequested, int count, NimbleBridge_FriendsUser[] users, NimbleBridge_Error error) 
		{
			IxlaRiaLog.Log ("Handling response in FetchInboundInvitationsCallback");
			if (error.IsNull ()) 
			{
				FriendsDatabase invitationsDB = GetInvitationsDatabase ();
				
				// A missing database still reports Success; only a fetch error fails the command.
				if (invitationsDB != null) 
				{
					// The listener is attached before Clear and Add so records added in this batch
					// can raise the invite signal, and removed afterwards so later additions
					// elsewhere do not.
					invitationsDB.FriendAddedSignal.AddListener (FriendInviteAdded);
					invitationsDB.Clear ();
					invitationsDB.Add (users, true);
					invitationsDB.FriendAddedSignal.RemoveListener (FriendInviteAdded); 
					IxlaRiaWrapper.Instance.Cheat_UpdateInvitationsDisplay ();
				}

				status = CommandStatus.Success;
				OnDone ();
			} 
			else 
			{
				IxlaRiaLog.LogError ("FetchInboundInvitaions failed due to " + error.GetReason ());

				status = CommandStatus.Fail;
				OnDone ();
			}
		}

		private void FriendInviteAdded(FriendRecord record)
		{
			IxlaRiaWrapper.Instance.ixlaRiaInterface.DispatchSignalWithValue<OnFriendInviteReceivedSignal, FriendRecord>(record);
		}
	}
}
