using System;

namespace IxlaRia
{
	/// <summary>
	/// What the app does once a name was chosen on the name entry screen; the argument is the
	/// result of the entry.
	/// </summary>
	public class ShowNameEntryScreenResponse
	{
		public Action<int> NameSelectedAction;
	}
}
