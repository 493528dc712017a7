namespace IxlaRia
{
	/// <summary>
	/// A friend's presence as the service sent it: the persona and its status string (a serialized
	/// UserPresenceMessage).
	/// </summary>
	public class NimblePresenceMessage
	{
		public string personaID;
		public string statusString;

		public NimblePresenceMessage(string personaID, string statusString)
		{
			this.personaID = personaID;
			this.statusString = statusString;
		}
	}
}
