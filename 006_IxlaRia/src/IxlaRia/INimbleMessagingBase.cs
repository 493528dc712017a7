namespace IxlaRia
{
	/// <summary>
	/// A service carried over the messaging channel as custom messages of its own type (chat,
	/// challenge).
	/// </summary>
	public interface INimbleMessagingBase
	{
		string MessageCustomType { get; }

		void OnConnect(NimbleBridge_MessagingChannel[] channels);

		void DispatchMessageReceived(NimbleBridge_CustomMessage customMessage);
	}
}
