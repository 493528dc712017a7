/*
 * Carries a user's presence state and COPPA flag. It is built from a loosely typed dictionary, or
 * round-tripped as JSON with Unity's JsonUtility. The dictionary keys are the
 * UserPresenceMessageID strings.
 */
using System;
using System.Collections.Generic;

namespace IxlaRia
{
	public class UserPresenceMessageID
	{
		public static readonly string STATE 			= "STATE"; 
		public static readonly string ISCOPPACOMPLIANT 	= "IS_COPPA_COMPLIANT"; 
	}


	[System.Serializable]
	public class UserPresenceMessage
	{
		public string 	State;
		public bool 	IsCoppaCompliant;

		public UserPresenceMessage(Dictionary<string,object> dataMap)
		{
			// A null map leaves State null and IsCoppaCompliant false. A missing key falls back to
			// Unknown or false.
			if (dataMap != null)
			{
				// The casts throw if a key is present but holds another type.
				State 				= dataMap.ContainsKey(UserPresenceMessageID.STATE) ? (string) dataMap[UserPresenceMessageID.STATE] : UserPresenceStandardStatusID.Unknown;
				IsCoppaCompliant 	= dataMap.ContainsKey(UserPresenceMessageID.ISCOPPACOMPLIANT) ? (bool) dataMap[UserPresenceMessageID.ISCOPPACOMPLIANT] : false;
			}
		}

		public string Serialize()
		{
			// The true argument produces indented JSON of the public fields.
			var json = UnityEngine.JsonUtility.ToJson(this, true);
			return json;
		}

		public static UserPresenceMessage Deserialize(string json)
		{
			return UnityEngine.JsonUtility.FromJson<UserPresenceMessage>(json);
		}
	}
}
