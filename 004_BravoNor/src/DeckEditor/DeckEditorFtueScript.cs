/*
 * Asset describing one deck-editor tutorial: the hero, the deck contents, the cards to add and an
 * ordered list of steps.
 */
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.CopernicusEvents;
using BravoNor.Decks;
using BravoNor.Engine.Data;
using BravoNor.Game;
using BravoNor.Progression;
using BravoNor.Tutorial;
using BravoNor.UI;
using UnityEngine;

namespace BravoNor.DeckEditor
{
	public class DeckEditorFtueScript : ScriptableObject
	{
		public string HeroId;
		public bool ShowUnownedCards;
		public CardEntryGroup CardsInDeck = new CardEntryGroup();
		public CardEntryGroup CardsToAdd = new CardEntryGroup();
		public List<DeckEditorFtueStep> Steps = new List<DeckEditorFtueStep>();

		public DeckEditorFtueScript GetInstance()
		{
			// Unity's Instantiate copies the step list but keeps references to the same step
			// assets. The loop swaps in clones, so runtime removal and step state leave the assets
			// untouched.
			var instance = Instantiate(this);
			for (var i = 0; i < Steps.Count; i++)
			{
				instance.Steps[i] = Instantiate(Steps[i]);
			}
			return instance;
		}
	}
}
