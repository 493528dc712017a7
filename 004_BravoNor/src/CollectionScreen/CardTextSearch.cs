/*
 * Decides whether a card matches a free-text search: the text is split on spaces and commas and
 * every term must match. A purely numeric term matches only health, attack or sun cost exactly;
 * any other term matches if it appears, ignoring case, in the card's localized name, plain-text
 * description, type, any subtype or color.
 */
using System;
using BravoNor.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Game;
using BravoNor.Common;

namespace BravoNor.CollectionScreen
{
	public class CardTextSearch
	{
		private static readonly char[] Separators = { ' ', ',' };

		[Inject]
		public LocalizationMapper LocalizationMapper { private get; set; }
		[Inject]
		public InlineTextTagConverter InlineTextTagConverter { private get; set; }

		/// <summary>
		/// Example: "3 bean" matches a card with any stat equal to 3 whose localized text contains
		/// "bean". An empty search text yields one empty term and so matches every card.
		/// </summary>
		public bool Matches(CardData cardData, string searchText)
		{
			var terms = SplitSearchTerm(searchText);
			foreach (var term in terms)
			{
				if (!TermMatches(cardData, term))
				{
					return false;
				}
			}
			return true;
		}

		private string[] SplitSearchTerm(string searchTerm)
		{
			return searchTerm.Split(Separators);
		}

		private bool TermMatches(CardData cardData, string searchTerm)
		{
			if (string.IsNullOrEmpty(searchTerm))
			{
				// search for something like "a,," should not exclude any terms.
				return true;
			}

			int numericTerm;
			// With NumberStyles.None only plain digits parse; a term like "-3" or "+2" is treated
			// as text instead.
			if (int.TryParse(searchTerm, System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture, out numericTerm))
			{
				if (cardData.DisplayHealth == numericTerm)
				{
					return true;
				}
				if (cardData.DisplayAttack == numericTerm)
				{
					return true;
				}
				if (cardData.DisplaySunCost == numericTerm)
				{
					return true;
				}
				return false;
			}

			// Text checks stop at the first hit, each translating its localization key only when
			// reached.
			if (TermMatchesName(cardData, searchTerm))
			{
				return true;
			}

			if (TermMatchesDescription(cardData, searchTerm))
			{
				return true;
			}

			if (TermMatchesType(cardData, searchTerm))
			{
				return true;
			}

			if (TermMatchesSubType(cardData, searchTerm))
			{
				return true;
			}

			if (TermMatchesColor(cardData, searchTerm))
			{
				return true;
			}

			return false;
		}

		private bool TermMatchesName(CardData cardData, string searchTerm)
		{
			var name = LocalizationMapper.TranslateString(CardTextConstants.GetName(cardData.PrefabName));
			// Substring match, case-insensitive under the current culture, so partial words match.
			return name.IndexOf(searchTerm, StringComparison.CurrentCultureIgnoreCase) >= 0;
		}

		private bool TermMatchesDescription(CardData cardData, string searchTerm)
		{
			var descriptionLocalizationKey = CardTextConstants.GetLongDescription(cardData.PrefabName);
			var description = LocalizationMapper.TranslateString(descriptionLocalizationKey);
			// Matching runs against the converted text rather than the raw localized string.
			var plainTextDescription = InlineTextTagConverter.Convert(description);
			return plainTextDescription.IndexOf(searchTerm, StringComparison.CurrentCultureIgnoreCase) >= 0;
		}

		private bool TermMatchesType(CardData cardData, string searchTerm)
		{
			var typeLocKey = CardTextConstants.GetTypeLocKey(cardData);
			var type = LocalizationMapper.TranslateString(typeLocKey);
			return type.IndexOf(searchTerm, StringComparison.CurrentCultureIgnoreCase) >= 0;
		}

		private bool TermMatchesColor(CardData cardData, string searchTerm)
		{
			var colorLocKey = CardColorUtils.GetLocString(cardData.Color);
			var color = LocalizationMapper.TranslateString(colorLocKey);

			return color.IndexOf(searchTerm, StringComparison.CurrentCultureIgnoreCase) >= 0;
		}

		private bool TermMatchesSubType(CardData cardData, string searchTerm)
		{
			// A card with no subtypes never matches here.
			var count = cardData.SubTypes.Count;
			
			for (var i = 0; i < count; ++i)
			{
				var subtypeLocKey = CardTextConstants.GetSubtypeString(cardData.SubTypes[i]);
				var subtype = LocalizationMapper.TranslateString(subtypeLocKey);
				if (subtype.IndexOf(searchTerm, StringComparison.CurrentCultureIgnoreCase) >= 0)
				{
					return true;
				}
			}

			return false;
		}
	}
}
