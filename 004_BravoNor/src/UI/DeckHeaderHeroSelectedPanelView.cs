/*
 * Shows the chosen hero: its portrait, two class colors with their icons, and a superpower card
 * plus a stack of copies behind it. Taps are re-broadcast as signals: the superpower card (after a
 * small bounce), the hero, and a class by index. Visibility runs through an Animator bool, with an
 * optional trigger that skips the transition.
 */
#region using

using System;
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Game;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

#endregion

namespace BravoNor.UI
{
	public class DeckHeaderHeroSelectedPanelView : MonoBehaviour
	{
		public Signal OnSuperpowerCardTapped = new Signal();
		public Signal<int> OnClassTapped = new Signal<int>();
		public Signal OnHeroTapped = new Signal();

		public CollectionCardFrameView SuperpowerCard;
		public List<CollectionCardFrameView> SuperpowerCardStack;
		public Image HeroImage;

		public List<Image> ClassColoredImagesLeft;
		public List<Image> ClassColoredImagesRight;
		public List<Image> ClassBackgroundImagesLeft;
		public List<Image> ClassBackgroundImagesRight;
		public Image ClassImageLeft;
		public Image ClassImageRight;

		/// <summary>
		/// Lookup table from card color to its icon sprites. Every color passed to SetHeroColors
		/// must have an entry here.
		/// </summary>
		public List<DeckHeaderColorIconConfig> ColorIcons = new List<DeckHeaderColorIconConfig>();

		public ScriptableObjectColorScheme ColorScheme;

		public Animator Animator;

		public string VisibleAnimParameter;
		public string ImmediateAnimTrigger;

		public void Awake()
		{
			// Subscribed in Awake, so SuperpowerCard must be assigned before the object wakes.
			this.SuperpowerCard.OnCardTapped.AddListener(HandleSuperpowerCardTapped);
		}

		public void SetVisible(bool visible, bool immediate)
		{
			this.Animator.SetBool(this.VisibleAnimParameter, visible);

			if (immediate)
			{
				this.Animator.SetTrigger(this.ImmediateAnimTrigger);
			}
		}

		/// <summary>
		/// Applies the same steps to each side: tint all colored images with the scheme's color,
		/// set every background image to the config's background sprite, then set the class icon. A
		/// color missing from ColorIcons throws before that side changes.
		/// </summary>
		public void SetHeroColors(CardColor leftColor, CardColor rightColor)
		{
			Color leftClassColor = this.ColorScheme.GetVisualColorForCardColor(leftColor);
			DeckHeaderColorIconConfig leftConfig = GetConfigForColor(leftColor);
			for (int i = 0; i < ClassColoredImagesLeft.Count; ++i)
			{
				Image img = ClassColoredImagesLeft[i];
				img.color = leftClassColor;
			}
			for (int i = 0; i < ClassBackgroundImagesLeft.Count; ++i)
			{
				Image img = ClassBackgroundImagesLeft[i];
				img.sprite = leftConfig.BackgroundIcon;
			}
			ClassImageLeft.sprite = leftConfig.Icon;
			
			Color rightClassColor = this.ColorScheme.GetVisualColorForCardColor(rightColor);
			DeckHeaderColorIconConfig rightConfig = GetConfigForColor(rightColor);
			for (int i = 0; i < ClassColoredImagesRight.Count; ++i)
			{
				Image img = ClassColoredImagesRight[i];
				img.color = rightClassColor;
			}
			for (int i = 0; i < ClassBackgroundImagesRight.Count; ++i)
			{
				Image img = ClassBackgroundImagesRight[i];
				img.sprite = rightConfig.BackgroundIcon;
			}
			ClassImageRight.sprite = rightConfig.Icon;
		}

		public void SetHeroImage(Sprite heroImage)
		{
			this.HeroImage.sprite = heroImage;
		}

		public void SetSuperpowerCard(Sprite cardImage, FactionType faction)
		{
			CollectionCardFrameViewConfiguration config;
			// The superpower card is always shown as a power with rarity R4. The config fills in
			// nothing else.
			config = new CollectionCardFrameViewConfiguration
			{
				Faction = faction,
				Rarity = RarityValue.R4,
				IsFighter = false,
				IsPower = true,
				CardFace = cardImage,
			};
			
			config.Apply(this.SuperpowerCard);

			// Every card in the stack gets the same configuration, so the stack matches the front
			// card.
			for(int i = 0; i < SuperpowerCardStack.Count; ++i)
				config.Apply(SuperpowerCardStack[i]);
		}

		private void HandleSuperpowerCardTapped()
		{
			this.SuperpowerCard.AnimLittleBounce();
			this.OnSuperpowerCardTapped.Dispatch();
		}

		public void HandleHeroTapped()
		{
			this.OnHeroTapped.Dispatch();
		}

		public void HandleClassTapped(int classIndex)
		{
			// DeckHeaderPanelView reads index 0 as the left color and any other index as the right
			// color.
			this.OnClassTapped.Dispatch(classIndex);
		}

		private DeckHeaderColorIconConfig GetConfigForColor(CardColor color)
		{
			for (int index = 0; index < this.ColorIcons.Count; ++index)
			{
				if (color == this.ColorIcons[index].Color)
				{
					return this.ColorIcons[index];
				}
			}
			// Fails loudly instead of returning null, which would otherwise fail later when a
			// sprite is read.
			throw new ArgumentOutOfRangeException("color", color, "Unknown color parameter for FindConfigForColor");
		}
	}
}
