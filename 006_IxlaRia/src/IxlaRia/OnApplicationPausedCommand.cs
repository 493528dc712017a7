using System.Collections.Generic;
using strange.extensions.command.impl;

namespace IxlaRia
{
	/// <summary>
	/// In the background the player shows as offline to friends; their own status is kept for the
	/// return.
	/// </summary>
	public class OnApplicationPausedCommand : Command
	{
		[Inject]
		public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

		[Inject]
		public IxlaRiaUser IxlaRiaUser { get; set; }

		[Inject]
		public AntConfig AntConfig { get; set; }

		public override void Execute()
		{
			if (!AntConfig.SocialSystemEnabled)
			{
				return;
			}
			Dictionary<string, object> data = new Dictionary<string, object>
			{
				{ UserPresenceMessageID.STATE, UserPresenceStandardStatusID.Offline },
				{ UserPresenceMessageID.ISCOPPACOMPLIANT, IxlaRiaUser.IsCoppaCompliant }
			};
			IxlaRiaWrapper.BroadcastPlayerPresence(new UserPresenceMessage(data).Serialize(), null);
		}
	}
}
