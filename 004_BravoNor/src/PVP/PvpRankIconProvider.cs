/*
 * Supplies rank icon sprites from the Pvp/Icons path. Index -1 maps to "rankicon_unknown", and any
 * other index maps to its number.
 */
namespace BravoNor.PVP
{
	public class PvpRankIconProvider : IndexedSpriteProvider
	{
		protected override string GetSpritePath(string pathFormat, int index)
		{
			if (-1 == index)
			{
				return string.Format(pathFormat, "unknown");
			}

			// For example, index 2 gives "Pvp/Icons/rankicon_2".
			return string.Format(pathFormat, index);
		}

		protected override string GetSpritePathFormat()
		{
			return "Pvp/Icons/rankicon_{0}";
		}
	}
}
