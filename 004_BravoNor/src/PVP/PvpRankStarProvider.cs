/*
 * Supplies star sprites named by index under the Pvp/Stars path. Index -1 gets no special case
 * here, unlike in the rank providers.
 */
namespace BravoNor.PVP
{
	public class PvpRankStarProvider : IndexedSpriteProvider
	{
		protected override string GetSpritePath(string pathFormat, int index)
		{
			return string.Format(pathFormat, index);
		}

		protected override string GetSpritePathFormat()
		{
			return "Pvp/Stars/star_{0}";
		}
	}
}
