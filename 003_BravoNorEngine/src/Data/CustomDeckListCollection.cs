/*
 * Groups saved decks into lists under string keys; the dictionary starts empty, never null.
 */
using BravoNor.Engine;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace BravoNor.Engine.Data
{
	[ExcludeFromCodeCoverage]
	public class CustomDeckListCollection
	{
		public Dictionary<string, List<CustomDeckList>> CustomDecks = new Dictionary<string, List<CustomDeckList>>();
	}
}
