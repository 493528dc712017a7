using strange.extensions.command.impl;

namespace IxlaRia
{
	/// <summary>
	/// Opens the challenge screen with the friend given.
	/// </summary>
	public class ChallengeShowScreenCommand : Command
	{
		[Inject]
		public FriendRecord FriendRecord { get; set; }

		[Inject]
		public IScreenLoader ScreenLoader { get; set; }

		public override void Execute()
		{
			ChallengeMenuView view = ScreenLoader.LoadScreenView<ChallengeMenuView>(GlobalValues.CHALLENGE_MENU_PREFAB);
			// If the load returns null or no friend was injected, no opponent is set.
			if (view != null && FriendRecord != null)
			{
				view.SetOpponent(FriendRecord);
			}
		}
	}
}
