using System.Collections.Generic;

namespace IxlaRia
{
	/// <summary>
	/// The player as the social features see them: persona, name, age compliance, presence and the
	/// linked Facebook and Game Center accounts. The injected instance and the static caches are
	/// one record; code without injection reads the statics.
	/// </summary>
	public class IxlaRiaUser
	{
		public static Dictionary<string, string> StaticPersonaIDToFBNameMap = new Dictionary<string, string>();
		public static string StaticPlayerFBId;
		public static string StaticPlayerFBName;
		public static string StaticPlayerFBPicUrl;
		public static int StaticInGameFriendsCount;
		public static bool StaticIsCoppaCompliant;
		public static UserPresence StaticPlayerPresence = UserPresence.CreateDefault_Offline();
		public static bool StaticIsUserLoggedIntoGameCenter;
		public static string StaticPlayerGameCenterAlias;

		public string DisplayName { get; set; }

		public string PersonaID { get; set; }

		public bool IsCoppaCompliant
		{
			get { return StaticIsCoppaCompliant; }
			set { StaticIsCoppaCompliant = value; }
		}

		public UserPresence PlayerPresence
		{
			get { return StaticPlayerPresence; }
			set { StaticPlayerPresence = value; }
		}

		public string PlayerFBId
		{
			get { return StaticPlayerFBId; }
			set { StaticPlayerFBId = value; }
		}

		public string PlayerFBName
		{
			get { return StaticPlayerFBName; }
			set { StaticPlayerFBName = value; }
		}

		public string PlayerFBPicUrl
		{
			get { return StaticPlayerFBPicUrl; }
			set { StaticPlayerFBPicUrl = value; }
		}

		public Dictionary<string, string> PersonaIDToFBNameMap
		{
			get { return StaticPersonaIDToFBNameMap; }
			set { StaticPersonaIDToFBNameMap = value; }
		}

		/// <summary>
		/// The presence message friends receive: the presence status and the age compliance.
		/// </summary>
		public string BuildUserPresenceMessage()
		{
			Dictionary<string, object> data = new Dictionary<string, object>
			{
				{ UserPresenceMessageID.STATE, PlayerPresence != null ? PlayerPresence.StatusID : UserPresenceStandardStatusID.Unknown },
				{ UserPresenceMessageID.ISCOPPACOMPLIANT, IsCoppaCompliant }
			};
			return new UserPresenceMessage(data).Serialize();
		}
	}
}
