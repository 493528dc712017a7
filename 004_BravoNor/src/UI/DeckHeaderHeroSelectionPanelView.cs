/*
 * Builds one faction's row of tappable hero icons from a template and tracks each icon's enabled,
 * disabled or locked state. ConfigureViewForFaction switches the background, destroys the current
 * icons and clones the template once for each config of that faction. SetIconState changes
 * dimming, lock animation and the automation id of the lock icon. Taps are forwarded as hero ids
 * unless interaction has been disabled.
 */
#region using

using System;
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.Engine;
using strange.extensions.signal.impl;
using UnityEngine;

#endregion

namespace BravoNor.UI
{
	/// <summary>
	/// Serializable so the list can be filled in the inspector, with one entry per hero.
	/// </summary>
	[Serializable]
	public class DeckHeaderHeroSelectionPanelHeroConfig
	{
		public string HeroId;
		public FactionType FactionType;
		public Sprite Icon;
	}

	public class DeckHeaderHeroSelectionPanelView : MonoBehaviour
	{
		public enum HeroIconState
		{
			Enabled,
			Disabled,
			Locked
		}

		/// <summary>
		/// Pairs a spawned icon with its hero id and last set state. Taps look up entries by id.
		/// </summary>
		private class HeroIconViewState
		{
			public string HeroId;
			public HeroIconState IconState;
			public DeckHeaderHeroIconView View;
		}

		public Signal<string> OnHeroIconTapped = new Signal<string>();

		public List<DeckHeaderHeroSelectionPanelHeroConfig> HeroConfigs = new List<DeckHeaderHeroSelectionPanelHeroConfig>();
		/// <summary>
		/// Holds only the icons spawned for the current faction. ClearIcons empties it.
		/// </summary>
		private readonly List<HeroIconViewState> HeroIcons = new List<HeroIconViewState>();

		public GameObject PlantBackground;
		public GameObject ZombieBackground;
		public GameObject TopHeroRow;
		public GameObject BottomHeroRow;
		/// <summary>
		/// The first NumIconsPerRow icons go in the top row and the rest in the bottom row. For
		/// example, with 3 per row and 5 icons, icons 0–2 go on top and 3–4 below.
		/// </summary>
		public int NumIconsPerRow;

		public DeckHeaderHeroIconView HeroIconTemplate;

		/// <summary>
		/// Once set, no method here clears it.
		/// </summary>
		private bool InteractionDisabled;

		public void Awake()
		{
			// The template stays inactive, so only its active clones appear.
			if(this.HeroIconTemplate != null)
				this.HeroIconTemplate.gameObject.SetActive(false);
		}

		public void ConfigureViewForFaction(FactionType faction)
		{
			bool plants = faction == FactionType.Plants;
			this.PlantBackground.SetActive(plants);
			this.ZombieBackground.SetActive(!plants);

			// Clearing first resets HeroIcons.Count to zero, so row placement starts again at the
			// top row.
			ClearIcons();

			for (int i =0; i < HeroConfigs.Count; ++i)
			{
				DeckHeaderHeroSelectionPanelHeroConfig config = HeroConfigs[i];
				if (config.FactionType == faction)
				{
					AddIcon(config.HeroId, config.Icon);
				}
			}
		}

		private void ClearIcons()
		{
			for (int i = 0; i < HeroIcons.Count; ++i)
			{
				Destroy(HeroIcons[i].View.gameObject);
			}

			HeroIcons.Clear();
		}

		private void AddIcon(string heroId, Sprite icon)
		{
			DeckHeaderHeroIconView icon1 = CreateHeroIconView();
			GameObject parent = HeroIcons.Count >= NumIconsPerRow ? BottomHeroRow : TopHeroRow;
			icon1.transform.SetParent(parent.transform, false);
			// The lambda captures this icon's heroId, so each icon reports its own hero.
			icon1.OnTapped.AddListener(()=>HandleHeroIconTapped(heroId));
			icon1.SetHeroIcon(icon);
			// Automation ids use the lower-cased hero id. For example, hero "Foo" gets
			// "HeroIcon_foo".
			icon1.GetComponent<AutomationFindable>().AutomationId = "HeroIcon_" + heroId.ToLower();
			icon1.HeroIcon.GetComponent<AutomationFindable>().AutomationId = "HeroImage_" + heroId.ToLower();

			HeroIcons.Add(
				new HeroIconViewState
				{
					HeroId = heroId,
					IconState = HeroIconState.Enabled,
					View = icon1
				});
		}

		public void SetIconState(string heroId, HeroIconState state, bool immediate)
		{
			HeroIconViewState iconView = FindHeroIconViewState(heroId);
			// Hero ids without a spawned icon, such as heroes of the other faction, are ignored.
			if (iconView == null)
				return;

			// The stored state is what decides later whether a tap plays the select animation.
			iconView.IconState = state;

			switch (state)
			{
				case HeroIconState.Disabled:
					iconView.View.SetEnabled(false, immediate);
					iconView.View.SetLocked(false, immediate);
					iconView.View.LockIcon.gameObject.GetComponent<AutomationFindable>().AutomationId = "LockIcon_Disabled";
					break;
				case HeroIconState.Enabled:
					iconView.View.SetEnabled(true, immediate);
					iconView.View.SetLocked(false, immediate);
					iconView.View.LockIcon.gameObject.GetComponent<AutomationFindable>().AutomationId = "LockIcon_Enabled";
					break;
				case HeroIconState.Locked:
					iconView.View.SetEnabled(false, immediate);
					iconView.View.SetLocked(true, immediate);
					iconView.View.LockIcon.gameObject.GetComponent<AutomationFindable>().AutomationId = "LockIcon_Locked";
					break;
			}
		}

		public void DisableUserInteraction()
		{
			InteractionDisabled = true;
		}

		private void HandleHeroIconTapped(string heroId)
		{
			if (InteractionDisabled)
			{
				return;
			}
			
			HeroIconViewState iconView = FindHeroIconViewState(heroId);
			// Only enabled icons play the select animation, but the id is dispatched for any
			// tapped icon, including locked or disabled ones.
			if (iconView != null && iconView.IconState == HeroIconState.Enabled)
			{
				iconView.View.PlaySelectTap();
			}

			OnHeroIconTapped.Dispatch(heroId);
		}

		private HeroIconViewState FindHeroIconViewState(string heroId)
		{
			for (int i = 0; i < HeroIcons.Count; ++i)
			{
				if (HeroIcons[i].HeroId == heroId)
				{
					return HeroIcons[i];
				}
			}

			return null;
		}

		private DeckHeaderHeroIconView CreateHeroIconView()
		{
			// Clones start inactive because the template is inactive, so they are activated here.
			// AutomationFindable components are added to the clone, its hero image and its lock
			// icon.
			DeckHeaderHeroIconView view = Instantiate(HeroIconTemplate);
			view.gameObject.SetActive(true);
			view.gameObject.AddComponent<AutomationFindable>();
			view.HeroIcon.gameObject.AddComponent<AutomationFindable>();
			view.LockIcon.gameObject.AddComponent<AutomationFindable>();
			return view;
		}
	}
}
