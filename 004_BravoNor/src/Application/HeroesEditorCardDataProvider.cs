/*
 * Gives deck copy limits and PvE award eligibility from card data, where only cards in set
 * "Silver" are limited or awardable.
 */
using System;
using BravoNor.Core.Utilities;
using ValidationAndParsing;

namespace BravoNor.Application
{
	public class HeroesEditorCardDataProvider : ICardDataProvider
	{
		[Inject]
		public CardDataProvider CardDataProvider { private get; set; }

		public int GetMaxForCard(string cardId)
		{

			// The string id is parsed with Convert.ToInt32, so non-numeric text throws
			// FormatException.
			CardData cardData = CardDataProvider.GetCardData(Convert.ToInt32(cardId));
			if (cardData.Set != "Silver")
				return Int32.MaxValue;
			// Silver power cards allow 1 copy and other Silver cards allow 4.
			return cardData.IsPower ? 1 : 4;
		}

		public bool IsPveAwardable(string cardId)
		{

			CardData cardData = CardDataProvider.GetCardData(Convert.ToInt32(cardId));
			return cardData.Set == "Silver";
		}
	}
}
