/*
 * Abstract base for Nimble commands, giving subclasses shortcuts to the wrappers held by the
 * IxlaRiaWrapper singleton and lookups of the Friends and Invitations databases.
 */
using IxlaRia;
using Carrot;
using SimpleJSON;
using UnityEngine;

namespace NimbleCommands
{
	public abstract class NimbleCommand : Command {

		protected NimbleCommand(){}

		/// <summary>
		/// Each property reads the singleton on every access rather than caching it.
		/// </summary>
		public NimbleNexusWrapper NimbleNexus { 
			get {
				return IxlaRiaWrapper.Instance.NimbleNexus;
			}
		}

		public NimbleFriendsWrapper NimbleFriends {
			get {
				return IxlaRiaWrapper.Instance.NimbleFriends;
			}
		}

		public NimblePresenceWrapper NimblePresence {
			get {
				return IxlaRiaWrapper.Instance.NimblePresence;
			}
		}

		public NimbleFacebookWrapper NimbleFacebook {
			get {
				return IxlaRiaWrapper.Instance.NimbleFacebook;
			}
		}

		/// <summary>
		/// Returns null when CarrotDataCore does not exist yet, so callers must check; the
		/// Invitations lookup below behaves the same.
		/// </summary>
		protected FriendsDatabase GetFriendsDatabase()
		{
			FriendsDatabase friendsDB = null;
			
			if (CarrotDataCore.Exists) 
			{
				friendsDB = (FriendsDatabase)CarrotDataCore.Instance.Find<FriendsDatabase>("Friends");
			}
			
			return friendsDB;
		}

		protected FriendsDatabase GetInvitationsDatabase()
		{
			FriendsDatabase invitationsDB = null;

			if (CarrotDataCore.Exists) 
			{
				invitationsDB = (FriendsDatabase)CarrotDataCore.Instance.Find<FriendsDatabase>("Invitations");
			}

			return invitationsDB;
		}

	}
}
