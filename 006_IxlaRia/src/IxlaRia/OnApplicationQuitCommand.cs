using strange.extensions.command.impl;

namespace IxlaRia
{
	/// <summary>
	/// On quitting the player shows as offline, then the real-time services are left.
	/// </summary>
	public class OnApplicationQuitCommand : Command
	{
		[Inject]
		public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

		[Inject]
		public OnApplicationPausedSignal OnApplicationPausedSignal { get; set; }

		[Inject]
		public NimbleMessagingService MessagingService { get; set; }

		public override void Execute()
		{
			OnApplicationPausedSignal.Dispatch();
			if (IxlaRiaWrapper.NimblePresence != null)
			{
				IxlaRiaWrapper.NimblePresence.DisconnectFromPresenceService();
			}
			MessagingService.Disconnect();
		}
	}
}
