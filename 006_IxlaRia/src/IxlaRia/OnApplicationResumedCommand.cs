using strange.extensions.command.impl;

namespace IxlaRia
{
	/// <summary>
	/// Back from the background the player's own status is shown to friends again.
	/// </summary>
	public class OnApplicationResumedCommand : Command
	{
		[Inject]
		public BroadcastLastPlayerPresenceStatusSignal BroadcastLastPlayerPresenceStatusSignal { get; set; }

		[Inject]
		public AntConfig AntConfig { get; set; }

		public override void Execute()
		{
			if (AntConfig.SocialSystemEnabled)
			{
				BroadcastLastPlayerPresenceStatusSignal.Dispatch();
			}
		}
	}
}
