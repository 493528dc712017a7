/*
 * Describes a saved deck as an id, name, hero, theme and list of card ids. Clone copies the card
 * list, so changing the copy's list leaves the source deck untouched.
 */
using System.Collections.Generic;

namespace BravoNor.Engine.Data
{
	public class PlayerDeck
	{
		public string Id;
		public string Name;
		public string HeroId;
		public string Theme;
		public List<int> Cards = new List<int>();

		public PlayerDeck Clone()
		{
			List<int> copiedCardIds = new List<int>();
			copiedCardIds.AddRange( Cards );

			PlayerDeck deck = new PlayerDeck
			{
				Id = Id,
				Name = Name,
				HeroId = HeroId,
				Theme = Theme,
				Cards = copiedCardIds
			};

			return deck;
		}
	}
}
