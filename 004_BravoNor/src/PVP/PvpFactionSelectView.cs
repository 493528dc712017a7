/*
 * Drives the PVP faction selection screen through its Animator and two buttons. Choosing a faction
 * sets the Animator flags, marks the chosen button as selected and the other as not, and does the
 * same for the two deck widget containers. SetMode toggles IsModeChosen the same way
 * ChooseModeHint does, and Play fires the play trigger.
 */
using BravoNor.Engine;
using BravoNor.UI;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.PVP
{
	public class PvpFactionSelectView : View
	{
		public PvpModeDeckWidgetContainer PlantWidget;
		public PvpModeDeckWidgetContainer ZombieWidget;
		public Button PlantButton;
		public Button ZombieButton;

		private Animator Animator;

		protected override void Awake()
		{
			// base.Awake runs first, and then the Animator is cached. Every method that sets
			// Animator state depends on that cache.
			base.Awake();
			Animator = GetComponent<Animator>();
		}

		public void SetMode(Engine.PvpMode mode)
		{
			bool isModeChosen = mode != Engine.PvpMode.None;
			Animator.SetBool(PvpModeSelectAnimatorProperty.IsModeChosen.Id, isModeChosen);
		}

		public void SelectPlants()
		{
			ToggleFaction(true);
		}

		public void SelectZombies()
		{
			ToggleFaction(false);
		}

		public void SetDeckWidgets(DeckWidgetFactory factory)
		{
			// Each container gets a deck widget from the same factory, tagged with its own
			// faction.
			PlantWidget.SetDeckWidget(factory, FactionType.Plants);
			ZombieWidget.SetDeckWidget(factory, FactionType.Zombies);
		}

		public void SetPlantDeck(DeckWidgetConfigurator configurator)
		{
			configurator.ConfigureForFaction(PlantWidget.DeckWidget, FactionType.Plants);
		}

		public void SetZombieDeck(DeckWidgetConfigurator configurator)
		{
			configurator.ConfigureForFaction(ZombieWidget.DeckWidget, FactionType.Zombies);
		}

		private void ToggleFaction(bool isPlants)
		{
			// IsFactionChosen is always set to true, and exactly one of the Plants and Zombies
			// flags is true. For example, SelectZombies sets Plants to false and Zombies to true.
			Animator.SetBool(PvpModeSelectAnimatorProperty.IsFactionChosen.Id, true);
			Animator.SetBool(PvpModeSelectAnimatorProperty.Plants.Id, isPlants);
			Animator.SetBool(PvpModeSelectAnimatorProperty.Zombies.Id, !isPlants);

			SetIsSelected(PlantButton, isPlants);
			SetIsSelected(ZombieButton, !isPlants);

			PlantWidget.SetIsSelected(isPlants);
			ZombieWidget.SetIsSelected(!isPlants);
		}

		private void SetIsSelected(Selectable button, bool isSelected)
		{
			// The selected button becomes non-interactable, so it cannot be pressed again. The
			// other button is re-enabled by the paired call.
			button.interactable = !isSelected;
			button.animator.SetBool(PvpModeSelectAnimatorProperty.IsSelected.Id, isSelected);
		}

		public void Play()
		{
			Animator.SetTrigger(PvpModeSelectAnimatorProperty.PlayTrigger.Id);
		}
	}
}
