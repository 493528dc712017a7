/*
 * Opponent-side superblock hand that exposes its inspector-set draw-animation and message-bubble
 * configs but returns null from GetSuperblockHand, so callers asking it for a superblock hand get
 * none.
 */
using BravoNor.Engine;
using BravoNor.Game;

namespace BravoNor.Game
{
	public class OpponentSuperblockHandViewComponent : HandViewComponent, HandView, SuperblockHandView, ViewObject
	{
		public DrawSuperblockAnimationConfig DrawSuperblockAnimationConfig;
		public PlayNowOrLaterMessageConfig PlayNowOrLaterMessageConfig;

		public override SuperblockHandView GetSuperblockHand()
		{
			return null;
		}

		public DrawSuperblockAnimationConfig GetDrawSuperblockAnimationConfig()
		{
			return DrawSuperblockAnimationConfig;
		}

		public PlayNowOrLaterMessageConfig GetMessageBubbleConfig()
		{
			return PlayNowOrLaterMessageConfig;
		}
	}
}
