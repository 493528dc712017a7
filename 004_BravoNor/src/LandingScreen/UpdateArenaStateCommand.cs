/*
 * Reads the arena lock flag from the Gats client and dispatches either the locked or the unlocked
 * arena signal, so exactly one of them fires per run.
 */
using BravoNor.Application;
using BravoNor.Common;

namespace BravoNor.LandingScreen
{
	public class UpdateArenaStateCommand : HeroesCommand
	{
		[Inject]
		public GatsClientInterface GatsClient { private get; set; }
		
		[Inject]
		public ShowArenaAsLockedSignal ShowArenaAsLockedSignal { private get; set; }

		[Inject]
		public ShowArenaAsUnlockedSignal ShowArenaAsUnlockedSignal { private get; set; }

		public override void Execute ()
		{
			bool isLocked = IsArenaLocked();
			if (isLocked)
			{
				ShowArenaAsLockedSignal.Dispatch ();
			}
			else
			{
				ShowArenaAsUnlockedSignal.Dispatch ();
			}
		}

		private bool IsArenaLocked ()
		{
			// If the property is not provided, the default is false, so the arena shows as
			// unlocked.
			bool isLocked = GatsClient.GetBooleanProperty("IsArenaLocked", false);
			return isLocked;
		}
	}
}
