using System;
using System.Collections.Generic;

namespace IxlaRia
{
	/// <summary>
	/// Maps status IDs to presence meanings; the Unknown meaning is kept apart as the fallback and
	/// is not in the dictionary.
	/// </summary>
	public class UserPresenceMap
	{
		public Dictionary<string, UserPresence> PresenceMap = new Dictionary<string, UserPresence>();
		public UserPresence DefaultMeaning;
		
		/// <summary>
		/// Number of meanings in the map.
		/// </summary>
		public int Count
		{
			get
			{
				return PresenceMap.Count;
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public UserPresenceMap()
		{
			CreateDefaults();
		}

		/// <summary>
		/// Add the specified meaning.
		/// </summary>
		public void Add(UserPresence meaning )
		{
			// A duplicate status ID is logged and ignored, so the first meaning added wins.
			if (PresenceMap.ContainsKey(meaning.StatusID))
			{
				IxlaRiaLog.LogWarning("UserPresenceMap : Attempted to add a second copy of the presence meaning for : ["+meaning.StatusID+"]");
			}
			else
			{
				PresenceMap.Add(meaning.StatusID, meaning);
			}
		}
	   
		/// <summary>
		/// Find the User Presence meaning that matches the corresponding
		/// status ID. An empty status ID is treated as "Offline". If no match
		/// is found a warning is logged and the default meaning is returned.
		/// </summary>
		public UserPresence Find( string statusID)
		{
			// Only the empty string maps to Offline; a null ID is passed to TryGetValue as is.
			if (statusID == string.Empty)
				statusID = UserPresenceStandardStatusID.Offline;
			
			UserPresence meaning;
			if (PresenceMap.TryGetValue(statusID, out meaning))
			{
				return meaning;
			}
			else
			{
				IxlaRiaLog.LogWarning("UserPresenceMap : Attempted to map presence ID ["+statusID+"] but no match so using default.");
				return DefaultMeaning;
			}
		}

		/// <summary>
		/// Get random meanings in a list.
		/// </summary>
		public List<UserPresence> GetRandomValues (int count)
		{
			List<UserPresence> meaningList = new List<UserPresence> (PresenceMap.Values);
			List<UserPresence> randomMeaningList = new List<UserPresence> ();

			//Loop through and find random Meanings form initial List and put them in another list.
			Random rand = new Random ();
			int meaningCount = meaningList.Count;
			for (int i = 0; i < count; i++)
			{
				// Picks with replacement, so the list can hold repeats. With an empty map any
				// count above zero fails here.
				randomMeaningList.Add (meaningList [rand.Next (meaningCount)]);
			}

			return randomMeaningList;
		}

		/// <summary>
		/// Create the default meanings: Unknown (default), Offline, Online, Busy.
		/// </summary>
		public void CreateDefaults()
		{
			// The default is set before the three standard meanings are added, so Count is 3 after
			// construction.
			DefaultMeaning = UserPresence.CreateDefault_Unknown();
			Add(UserPresence.CreateDefault_Offline());
			Add(UserPresence.CreateDefault_Online());
			Add(UserPresence.CreateDefault_Busy());
		}
	}

}
