/*
 * View for choosing a hero for a new deck, holding its selection panel and faction and raising
 * OnDismissTapped; a serializable config pairs a hero id and faction with its icon.
 */
using System;
using BravoNor.Engine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.UI
{
	public class SelectHeroForNewDeckScreenView : View
	{
		public DeckHeaderHeroSelectionPanelView DeckHeaderHeroSelectionPanelView;
		public FactionType Faction;

		/// <summary>
		/// NonSerialized keeps Unity from saving the signal, so each instance uses the one its
		/// field initializer creates.
		/// </summary>
		[NonSerialized]
		[HideInInspector]
		public Signal OnDismissTapped = new Signal();

		public void HandleDismissTap()
		{
			OnDismissTapped.Dispatch();
		}
	}

	[Serializable]
	public class SelectHeroForNewDeckScreenHeroConfig
	{
		public string HeroId;
		public FactionType FactionType;
		public Sprite HeroSelectionHeroIcon;
	}
}
