/*
 * Orders card ids for the deck editor by a configured list of sort instructions. Each comparison
 * looks up both cards' data and walks the instructions in order, using the first field that
 * differs to decide the result. Cards that match on every listed field compare as equal.
 */
using System;
using System.Collections.Generic;
using BravoNor.Core.Utilities;
using BravoNor.Game;
using BravoNor.Utilities;

namespace BravoNor.DeckEditor
{
	public class DeckEditorCardSorter : IComparer<int>
	{
		public enum SortField
		{
			SunCost,
			Color,
			Guid,
			LocalizedName
		}

		public enum SortOrder
		{
			Ascending = 0,
			Descending = 1
		}

		private readonly CardDataProvider CardDataProvider;
		private readonly LocalizationMapper LocalizationMapper;
		private readonly IEnumerable<SortInstruction> SortingInstructions;

		public DeckEditorCardSorter(CardDataProvider cardDataProvider, LocalizationMapper localizationMapper, IEnumerable<SortInstruction> sortingInstructions)
		{
			CardDataProvider = cardDataProvider;
			LocalizationMapper = localizationMapper;
			SortingInstructions = sortingInstructions;
		}

		/// <summary>
		/// Example: instructions SunCost ascending then LocalizedName ascending; costs 2 and 3 put
		/// the cost-2 card first, while equal costs fall through to comparing the translated names.
		/// </summary>
		public int Compare(int cardA, int cardB)
		{
			var cardDataA = CardDataProvider.GetCardData(cardA);
			var cardDataB = CardDataProvider.GetCardData(cardB);

			// The instructions are enumerated afresh on each comparison.
			foreach (var sortInstruction in SortingInstructions)
			{
				IComparable fieldValueA;
				IComparable fieldValueB;

				switch (sortInstruction.Field)
				{
					case DeckEditorCardSorter.SortField.Color:
						fieldValueA = cardDataA.Color;
						fieldValueB = cardDataB.Color;
						break;
					case DeckEditorCardSorter.SortField.SunCost:
						fieldValueA = cardDataA.DisplaySunCost;
						fieldValueB = cardDataB.DisplaySunCost;
						break;
					case DeckEditorCardSorter.SortField.LocalizedName:
						fieldValueA = LocalizationMapper.TranslateString(CardTextConstants.GetName(cardDataA.PrefabName));
						fieldValueB = LocalizationMapper.TranslateString(CardTextConstants.GetName(cardDataB.PrefabName));
						break;
					case DeckEditorCardSorter.SortField.Guid:
						// Guid compares the card ids themselves, which can break ties that the
						// data fields leave.
						fieldValueA = cardA;
						fieldValueB = cardB;
						break;
					default:
						// Field values outside the enum raise an exception.
						throw new ArgumentOutOfRangeException();
				}

				// Equal values move on to the next instruction; returning 0 only happens once all
				// instructions tie.
				if (!fieldValueA.Equals(fieldValueB))
				{
					if (sortInstruction.Order == DeckEditorCardSorter.SortOrder.Ascending)
					{
						return fieldValueA.CompareTo(fieldValueB);
					}
					else
					{
						// Descending swaps the operands instead of negating the result.
						return fieldValueB.CompareTo(fieldValueA);
					}
				}
			}
			return 0;
		}

		[Serializable]
		public struct SortInstruction
		{
			public SortField Field;
			public SortOrder Order;
		}
	}
}
