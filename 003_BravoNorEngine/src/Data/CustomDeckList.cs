/*
 * Plain data for one saved deck: a list of card numbers, plus the deck's name, file name and theme
 * name.
 */
using BravoNor.Engine;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace BravoNor.Engine.Data
{
	[ExcludeFromCodeCoverage]
	public class CustomDeckList
	{
		public List<int> Cards = new List<int>();

		public string DeckName;
		public string DeckFileName;
		public string ThemeName;
	}
}
