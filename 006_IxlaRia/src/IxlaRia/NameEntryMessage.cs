namespace IxlaRia
{
	/// <summary>
	/// The message line the name entry screen shows.
	/// </summary>
	public enum NameEntryMessage
	{
		Description,
		Duplicate,
		Error,
		NotConnected
	}
}
