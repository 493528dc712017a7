/*
 * Switches the deck header between a hero selection panel and a hero selected panel. It toggles
 * the selected panel's visibility and sizes a LayoutElement to the active panel's height, either
 * by tweening or by snapping. ConfigureHeroSelectedPanelFor fills the selected panel from the
 * matching hero config and remembers that hero. Class taps are then turned into the hero's left or
 * right CardColor and re-broadcast.
 */
#region using

using System;
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Utilities;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;

#endregion

namespace BravoNor.UI
{
	/// <summary>
	/// Per-hero data in the inspector: faction, the two class colors and the portrait shown when
	/// selected.
	/// </summary>
	[Serializable]
	public class DeckHeaderHeroConfig
	{
		public string HeroId;
		public FactionType FactionType;
		public CardColor LeftColor;
		public CardColor RightColor;
		public Sprite HeroSelectedHeroIcon;
	}

	public class DeckHeaderPanelView : MonoBehaviour
	{
		public DeckHeaderHeroSelectedPanelView HeroSelectedPanel;
		public DeckHeaderHeroSelectionPanelView HeroSelectionPanel;
		public LayoutElement Sizer;

		public float ShrinkTime;
		public LeanTweenType ShrinkTweenType;

		public float ExpandTime;
		public LeanTweenType ExpandTweenType;

		public bool StartInHeroSelectionMode;

		public List<DeckHeaderHeroConfig> HeroConfigs = new List<DeckHeaderHeroConfig>();

		/// <summary>
		/// The running height tween, or null. It is cleared on cancel and on completion.
		/// </summary>
		private LTDescr ResizeTween;
		/// <summary>
		/// Stays null until ConfigureHeroSelectedPanelFor finds a config, and class taps are
		/// ignored until then.
		/// </summary>
		private string ConfiguredForHero;

		public Signal<CardColor> OnHeroColorTappedSignal = new Signal<CardColor>();

		public void Start()
		{
			// Subscribed in Start rather than Awake. The panel may be missing, in which case no
			// class tap is ever forwarded.
			if (this.HeroSelectedPanel != null)
				this.HeroSelectedPanel.OnClassTapped.AddListener(HandleHeroColorTapped);

			if (this.StartInHeroSelectionMode)
			{
				SnapToHeroSelectionPanel();
			}
		}

		private void HandleHeroColorTapped(int colorIndex)
		{
			if (this.ConfiguredForHero != null)
			{
				DeckHeaderHeroConfig heroConfig = FindHeroConfigFor(this.ConfiguredForHero);
				this.OnHeroColorTappedSignal.Dispatch(
					colorIndex == 0 ?
						heroConfig.LeftColor :
						heroConfig.RightColor);
			}
		}

		public void AnimateToHeroSelectedPanel()
		{
			this.HeroSelectedPanel.SetVisible(true, false);
			// Moving to the selected panel uses the shrink timing, and moving back to selection
			// uses the expand timing.
			DoResizeTween(GetPreferredHeightForHeroSelectedPanel(), this.ShrinkTime, this.ShrinkTweenType);
		}

		public void AnimateToHeroSelectionPanel()
		{
			this.HeroSelectedPanel.SetVisible(false, false);
			DoResizeTween(GetPreferredHeightForHeroSelectionPanel(), this.ExpandTime, this.ExpandTweenType);
		}

		public void SnapToHeroSelectedPanel()
		{
			this.HeroSelectedPanel.SetVisible(true, true);
			SetSizerHeight(GetPreferredHeightForHeroSelectedPanel());
		}

		public void SnapToHeroSelectionPanel()
		{
			this.HeroSelectedPanel.SetVisible(false, true);
			SetSizerHeight(GetPreferredHeightForHeroSelectionPanel());
		}

		private float GetPreferredHeightForHeroSelectedPanel()
		{
			// The target height is the panel's RectTransform sizeDelta.y, so it assumes the panel
			// is not stretched vertically.
			return ((RectTransform)this.HeroSelectedPanel.transform).sizeDelta.y;
		}

		private float GetPreferredHeightForHeroSelectionPanel()
		{
			return ((RectTransform)this.HeroSelectionPanel.transform).sizeDelta.y;
		}

		private void DoResizeTween(float targetHeight, float time, LeanTweenType tweenType)
		{
			// Cancelling first keeps two tweens from writing the height at once when transitions
			// are triggered quickly.
			CancelTween();

			// Tweens from the current preferred height to the target, writing each step through
			// SetSizerHeight.
			this.ResizeTween = TweenFactory.GetInstance().Value(
				gameObject,
				SetSizerHeight,
				this.Sizer.preferredHeight,
				targetHeight,
				time);

			this.ResizeTween.tweenType = tweenType;
			// On completion CancelTween clears the stored reference, so the next tween starts
			// fresh.
			this.ResizeTween.onComplete += CancelTween;
		}

		private void SetSizerHeight(float newHeight)
		{
			this.Sizer.preferredHeight = newHeight;
		}

		private void CancelTween()
		{
			if (this.ResizeTween != null)
			{
				this.ResizeTween.cancel();
				this.ResizeTween = null;
			}
		}

		public void ConfigureHeroSelectionPanelForFaction(FactionType faction)
		{
			this.HeroSelectionPanel.ConfigureViewForFaction(faction);
		}

		public void ConfigureHeroSelectedPanelFor(string heroId, Sprite superpowerCardFace)
		{
			DeckHeaderHeroConfig config = FindHeroConfigFor(heroId);

			// An unknown heroId leaves the panel and ConfiguredForHero unchanged.
			if (config != null)
			{
				this.HeroSelectedPanel.SetHeroImage(config.HeroSelectedHeroIcon);
				this.HeroSelectedPanel.SetHeroColors(config.LeftColor, config.RightColor);
				this.HeroSelectedPanel.SetSuperpowerCard(superpowerCardFace, config.FactionType);
				this.ConfiguredForHero = heroId;
			}
		}

		private DeckHeaderHeroConfig FindHeroConfigFor(string heroId)
		{
			for (int index = 0; index < this.HeroConfigs.Count; ++index)
			{
				if (this.HeroConfigs[index].HeroId == heroId)
				{
					return this.HeroConfigs[index];
				}
			}

			return null;
		}
	}
}
