/*
 * Drives a deck widget's look through an Animator's bool parameters and trigger, and by switching
 * buttons, labels and images on or off directly. Every animation setter takes its parameter hash
 * from Config, so Config must be set and Awake must have cached the Animator before any of them
 * runs. Toggle methods read the current bool back from the Animator and write its inverse, so they
 * follow whatever earlier calls left. Composite methods such as SetDeleteState and
 * SetCreateNewDeckState switch several elements in one step to keep the controls consistent.
 */
using System.Collections.Generic;
using BravoNor.DeckEditor.Selector;
using BravoNor.Engine;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.UI
{
	[RequireComponent(typeof(Animator))]
	public class DeckWidgetView : MonoBehaviour
	{
		public DeckWidgetConfig Config { get; set; }

		public DeckSelectorType State { get; set; }

		[Header("Button")]
		public HeroesButton EditButton;
		public HeroesButton DeleteButton;
		public HeroesButton CreateDeckButton;
		public HeroesButton SelectedDeckButton;

		[Header("Labels")]
		public GameObject DeckInfoPanel;
		public TextMeshProUGUI DeckNameLabel;
		public TextMeshProUGUI DeckInfoLabel;
		public TextMeshProUGUI CreateNewDeckLabel;
		public TextMeshProUGUI NoValidDecksLabel;

		[Header("Hero Icons")]
		public Image HeroImage;
		public Image CreateDeckImage;
		public Image LockedImage;
		public Image SelectedImage;
		public Image BackgroundImage;
		public GameObject DeckColorPanel;
		public Image[] DeckCardColors;

		private Animator Animator;

		/// <summary>
		/// Starts with the create-new-deck label hidden and the info panel shown, which is the
		/// layout for an existing deck.
		/// </summary>
		public void Awake()
		{
			Animator = GetComponent<Animator>();
			CreateNewDeckLabel.gameObject.SetActive(false);
			DeckInfoPanel.SetActive(true);
		}

		public void SetFaction(FactionType faction)
		{
			// Only Plants sets the bool; every other faction clears it.
			SetAnimParam(Config.IsFactionPlantsAnimHash, faction == FactionType.Plants);
		}

		public void SetVisible(bool visible)
		{
			SetAnimParam(Config.VisibleAnimHash, visible);
		}

		public void SetSelected(bool isSelected)
		{
			SetAnimParam(Config.IsSelectedAnimHash, isSelected);
		}

		public void SetSelectedButton(bool isEnabled)
		{
			SelectedDeckButton.gameObject.SetActive(isEnabled);
		}

		public void ToggleSelected()
		{
			ToggleAnimParam(Config.IsSelectedAnimHash);
		}

		public void ToggleVisible()
		{
			ToggleAnimParam(Config.VisibleAnimHash);
		}

		public void SetNewIconVisible(bool visible)
		{
			SetAnimParam(Config.NewIconVisibleAnimHash, visible);
		}

		public void AnimateNewIconIn()
		{
			SetNewIconVisible(true);
		}

		public void ToggleNewIconVisible()
		{
			ToggleAnimParam(Config.NewIconVisibleAnimHash);
		}

		public void SetInvalidIconVisible(bool visible)
		{
			SetAnimParam(Config.InvalidIconVisibleAnimHash, visible);
		}

		public void ToggleInvalidIconVisible()
		{
			ToggleAnimParam(Config.InvalidIconVisibleAnimHash);
		}

		public void SetLockIconVisible(bool visible)
		{
			SetAnimParam(Config.LockIconVisibleAnimHash, visible);
		}

		public void AnimateLockIconOut()
		{
			SetLockIconVisible(false);
		}

		public void ToggleLockIconVisible()
		{
			ToggleAnimParam(Config.LockIconVisibleAnimHash);
		}

		public void SetDeleteWiggle(bool wiggle)
		{
			SetAnimParam(Config.DeleteWiggleAnimHash, wiggle);
		}

		public void ToggleDeleteWiggle() 
		{
			ToggleAnimParam(Config.DeleteWiggleAnimHash);
		}

		public void SetLockedState()
		{
			SetLockIconVisible(true);
		}

		/// <summary>
		/// Fires a trigger rather than clearing the lock bool, so the Animator's own transition
		/// plays while the lock bool keeps its value.
		/// </summary>
		public void TransitionToUnlockedState()
		{
			SetAnimTrigger(Config.UnlockAnimTriggerHash);
		}

		/// <summary>
		/// Edit and delete are shown as opposites. Entering delete mode hides edit, shows delete
		/// and starts the wiggle; leaving it reverses all three.
		/// </summary>
		public void SetDeleteState(bool isEnabled)
		{
			SetEditButtonVisible(!isEnabled);
			SetDeleteButtonVisible(isEnabled);
			SetDeleteWiggle(isEnabled);
		}

		/// <summary>
		/// Button and label setters skip references left unassigned on the prefab, unlike the image
		/// setters further down.
		/// </summary>
		public void SetEditButtonVisible(bool visible)
		{
			if (EditButton != null)
			{
				EditButton.gameObject.SetActive(visible);
			}
		}

		public void SetDeleteButtonVisible(bool visible)
		{
			if (DeleteButton != null)
			{
				DeleteButton.gameObject.SetActive(visible);
			}
		}

		public void SetCreateDeckButtonVisible(bool visible)
		{
			if (CreateDeckButton == null)
			{
				return;
			}
			CreateDeckButton.gameObject.SetActive(visible);
		}

		public void SetDeckNameLabelVisible(bool visible)
		{
			if (DeckNameLabel != null)
			{
				DeckNameLabel.gameObject.SetActive(visible);
			}
		}

		/// <summary>
		/// Acts on CreateNewDeckLabel; DeckInfoLabel holds the card count text set by
		/// SetCardCountValues.
		/// </summary>
		public void SetDeckInfoLabelVisible(bool visible)
		{
			if (CreateNewDeckLabel != null)
			{
				CreateNewDeckLabel.gameObject.SetActive(visible);
			}
		}

		public void SetDeckLabelText(string text)
		{
			DeckNameLabel.text = text;
		}

		public void SetCardCountValues(string cardCountStr)
		{
			DeckInfoLabel.text = cardCountStr;
		}

		/// <summary>
		/// Swaps which of the create image and the color panel is shown. The panel is set from the
		/// image's old state before the image is flipped: if the image was active, the panel is now
		/// shown and the image hidden, and the other way round.
		/// </summary>
		public void ToggleUnknown()
		{
			if (CreateDeckImage == null)
			{
				return;
			}
			DeckColorPanel.SetActive(CreateDeckImage.gameObject.activeSelf);
			CreateDeckImage.gameObject.SetActive(!CreateDeckImage.gameObject.activeSelf);
		}

		private void SetLockedImage(bool isEnabled)
		{
			if (LockedImage == null)
			{
				return;
			}

			LockedImage.gameObject.SetActive(isEnabled);
			SetAnimParam(Config.LockIconVisibleAnimHash, isEnabled);
		}

		/// <summary>
		/// Keeps the color panel and the create image opposite each other.
		/// </summary>
		public void SetCreateIconVisible(bool isCreateActive)
		{
			DeckColorPanel.SetActive(!isCreateActive);
			CreateDeckImage.gameObject.SetActive(isCreateActive);
		}

		/// <summary>
		/// Also sets the create-new-deck bool so the Animator state matches the elements; edit is
		/// hidden while create is shown.
		/// </summary>
		public void SetCreateNewDeckState(bool isEnabled)
		{
			SetEditButtonVisible(!isEnabled);
			SetCreateIconVisible(isEnabled);
			SetCreateDeckButtonVisible(isEnabled);
			CreateNewDeckLabel.gameObject.SetActive(isEnabled);
			// The info panel is hidden while the state is entered and shown when it is left.
			DeckInfoPanel.SetActive(!isEnabled);

			SetAnimParam(Config.CreateNewDeckAnimHash, isEnabled);
		}

		public void SetCreateDeckIcon(Sprite createDeckSprite)
		{
			CreateDeckImage.sprite = createDeckSprite;
		}

		public void SetHeroIcon(Sprite heroSprite)
		{
			HeroImage.sprite = heroSprite;
		}

		public void SetCardColor(Color color)
		{
			SelectedImage.color = BackgroundImage.color = color;
		}

		public void SetCardColors(List<Sprite> cardSprites)
		{
			// Bounded by both lengths, so extra sprites are ignored and extra slots keep their
			// previous sprite.
			for (int i = 0; i < cardSprites.Count && i < DeckCardColors.Length; i++)
			{
				DeckCardColors[i].sprite = cardSprites[i];
			}
		}

		private void SetAnimTrigger(int paramHash)
		{
			Animator.SetTrigger(paramHash);
		}

		private void ResetAnimTrigger(int paramHash)
		{
			Animator.ResetTrigger(paramHash);
		}

		private void SetAnimParam(int paramHash, bool isSet)
		{
			Animator.SetBool(paramHash, isSet);
		}

		private bool GetAnimParam(int paramHash)
		{
			return Animator.GetBool(paramHash);
		}

		private void ToggleAnimParam(int paramHash)
		{
			SetAnimParam(paramHash, !GetAnimParam(paramHash));
		}
	}
}
