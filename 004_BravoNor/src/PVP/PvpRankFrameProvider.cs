/*
 * Supplies rank frame sprites from the Pvp/Frames path. Index -1 maps to the "unknown" frame, and
 * any other index maps to its own number. Loading and caching come from the base class.
 */
namespace BravoNor.PVP
{
	public class PvpRankFrameProvider : IndexedSpriteProvider
	{
		protected override string GetSpritePath(string pathFormat, int index)
		{
			// Only -1 gets the special name. For example, index 4 gives "Pvp/Frames/frame_4".
			if (-1 == index)
			{
				return string.Format(pathFormat, "unknown");
			}

			return string.Format(pathFormat, index);
		}

		protected override string GetSpritePathFormat()
		{
			return "Pvp/Frames/frame_{0}";
		}
	}
}
