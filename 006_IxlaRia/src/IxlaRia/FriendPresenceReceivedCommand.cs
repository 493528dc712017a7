/*
 * Applies an incoming presence message to the matching record in the "Friends" database. An empty
 * status string is treated as offline and not COPPA compliant. Otherwise the string is
 * deserialized, and its state is mapped through UserPresenceMap to the presence status stored on
 * the record. Here the record's COPPA flag can be raised but never cleared. Messages for persona
 * ids not in the database are logged as warnings and dropped.
 */
using Carrot;
using strange.extensions.command.impl;
using UnityEngine;

namespace IxlaRia
{
	public class FriendPresenceReceivedCommand : strange.extensions.command.impl.Command
    {
		[Inject]
		public UserPresenceMap UserPresenceMap { get; set; }

		[Inject]
		public NimblePresenceMessage PresenceMessage { get; set; }

		public override void Execute()
		{
			FriendsDatabase friendsDatabase = GetFriendsDatabase();
			// The database comes from the CarrotDataCore singleton; without it there is nothing to
			// update.
			if (friendsDatabase == null)
			{
				return;
			}
			
			FriendRecord friendRecord = friendsDatabase.GetRecordForPersonaId( PresenceMessage.personaID );
			if( friendRecord != null )
			{
                UserPresenceMessage newState = null;
                if (!string.IsNullOrEmpty(PresenceMessage.statusString))
                {
                    newState = UserPresenceMessage.Deserialize(PresenceMessage.statusString);
                }
                else
                {
                    // An absent status string still updates the friend by building an offline,
                    // non-compliant state, so the record is set offline rather than left
                    // unchanged.
                    var dict = new System.Collections.Generic.Dictionary<string, object>
                    {
                        { UserPresenceMessageID.STATE, UserPresenceStandardStatusID.Offline },
                        { UserPresenceMessageID.ISCOPPACOMPLIANT, false }
                    };
                    newState = new UserPresenceMessage(dict);
                }
                
                var actualPresence = this.UserPresenceMap.Find(newState.State);
                
				//Append if the friend is COPPA compliant
				if( !friendRecord.IsCoppaCompliant )
				{
						friendRecord.IsCoppaCompliant = newState.IsCoppaCompliant;
				}
				
				//Now set Friend Presence
				friendRecord.SetPresenceStatus( actualPresence );
				
				//Sync Results to Debug Menu
				if( Debug.isDebugBuild && CarrotCheatManager.Exists )
				{
					// Only debug builds with the cheat manager present mirror the raw status
					// string to the debug panel.
					CarrotDebugResponse.Instance.SetText("Friend Status", friendRecord.DisplayName + " => " + PresenceMessage.statusString);
				}
				
			}
			else
			{
				IxlaRiaLog.LogWarning("PresenceCallback : " + PresenceMessage.personaID + " is not a known friend");
			}
		}
		
		private FriendsDatabase GetFriendsDatabase()
		{
			if (SingletonMonoBehaviour<CarrotDataCore>.Exists)
			{
				return SingletonMonoBehaviour<CarrotDataCore>.Instance.Find<FriendsDatabase>("Friends");
			}

			return null;
		}
	}
}
