/*
 * Game root view that creates and starts a local PvE context in Awake.
 */
namespace BravoNor.Game
{
	public class GameRoot : BaseGameRoot
	{
		public GameRoot()
		{
		}

		private void Awake()
		{
			context = new LocalPveGameContext(this, true);
			context.Start();
		}
	}
}
