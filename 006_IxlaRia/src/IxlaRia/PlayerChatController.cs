namespace IxlaRia
{
	/// <summary>
	/// Knows which friend the chat screen is open with, if any; toasts for that friend's messages
	/// are not shown.
	/// </summary>
	public class PlayerChatController
	{
		private string ChatPersonaId;

		public void OpenChat(string personaId)
		{
			ChatPersonaId = personaId;
		}

		public void CloseChat()
		{
			ChatPersonaId = null;
		}

		public bool IsInChatWith(string personaId)
		{
			return !string.IsNullOrEmpty(ChatPersonaId) && ChatPersonaId == personaId;
		}
	}
}
