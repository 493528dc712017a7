namespace IxlaRia
{
	/// <summary>
	/// Status ID strings shared by the presence map and incoming presence messages.
	/// </summary>
	public class UserPresenceStandardStatusID
	{
		public static readonly string Unknown = "UNKNOWN"; 		// Null value or failed to read something.
		public static readonly string Offline = "OFFLINE"; 		// Not logged in.	
		public static readonly string Online = "ONLINE"; 		// Logged in and available for chat, invite etc.	
		public static readonly string Busy = "BUSY"; 		// Logged in but currently in battle so cannot be invited or chat.	
	}
		
	/// <summary>
	/// Value object class that represents a presence meaning.
	/// </summary>
	public class UserPresence
	{
		/// <summary>
		/// Fields default to a not-online, not-challengeable, no-toast state for a plain new
		/// instance.
		/// </summary>
		public bool    Challengeable          = false; 
		public bool    CanChatToast 		  = false;  // Display chat toast message box! 
		public bool    IsOnline 			  = false; 
		public string  LocalizedStatusMessage; 
		public string  StatusID; 

		public override string ToString ()
		{
			return string.Format ("{0} : Online [{1}] Challenge [{2}] CanChatToast [{3}]\n \\__ Localized [{4}]", 
				 StatusID, IsOnline, Challengeable, CanChatToast, LocalizedStatusMessage);
		}

		/// <summary>
		/// Creates the default Unknown meaning.
		/// </summary>
		static public UserPresence CreateDefault_Unknown()
		{
			UserPresence uPresence = new UserPresence();
			uPresence.CanChatToast 			= false;
			uPresence.Challengeable 		= false;
			// The Unknown default counts as online, unlike Offline.
			uPresence.IsOnline 				= true;
			// StatusID is set from a localization key here, while the other defaults use the
			// status ID constants, and no localized message is set.
			uPresence.StatusID 				= UserPresenceStandardLocalizationKeys.Unknown;

			return uPresence;
		}
			
		/// <summary>
		/// Creates the default Offline meaning.
		/// </summary>
		static public UserPresence CreateDefault_Offline()
		{
			UserPresence uPresence 		= new UserPresence();
			uPresence.CanChatToast 		= false;
			uPresence.Challengeable 	= false;
			uPresence.IsOnline 			= false;
			uPresence.StatusID 			= UserPresenceStandardStatusID.Offline;
			uPresence.LocalizedStatusMessage 			= UserPresenceStandardLocalizationKeys.Offline;

			return uPresence;
		}
			
		/// <summary>
		/// Creates the default Online meaning.
		/// </summary>
		static public UserPresence CreateDefault_Online()
		{
			UserPresence uPresence 		= new UserPresence();
			uPresence.CanChatToast 		= true;
			uPresence.Challengeable 	= true;
			uPresence.IsOnline 			= true;
			uPresence.StatusID 			= UserPresenceStandardStatusID.Online;
			uPresence.LocalizedStatusMessage 			= UserPresenceStandardLocalizationKeys.Online;

			return uPresence;
		}

		/// <summary>
		/// Creates the default Busy meaning.
		/// </summary>
		static public UserPresence CreateDefault_Busy ()
		{
			UserPresence uPresence = new UserPresence ();
			uPresence.CanChatToast 		= false;
			uPresence.Challengeable 	= false;
			uPresence.IsOnline 			= true;
			uPresence.StatusID 			= UserPresenceStandardStatusID.Busy;
			uPresence.LocalizedStatusMessage 			= UserPresenceStandardLocalizationKeys.Busy;

			return uPresence;
		}
	}
}
