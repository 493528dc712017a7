using strange.extensions.command.impl;

namespace IxlaRia
{
	/// <summary>
	/// Unlinks the Google account from the identity.
	/// </summary>
	public class GoogleSignOutCommand : Command
	{
		public override void Execute()
		{
			NimbleBridge_GoogleConnectorService.GetComponent().Disconnect();
		}
	}
}
