/*
 * Local player behavior whose response to a blocking effect does nothing.
 */
using BravoNor.Engine;

namespace BravoNor.Game
{
	public class LocalPlayerBehavior : PlayerBehavior
	{
		public void RespondToBlockingEffect(Effect blockingEffect)
		{
		}
	}

}
