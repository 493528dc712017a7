/*
 * Controls one hero icon: its sprite, its dimming, its lock animation state and a tap signal.
 * Enabling and disabling both go through the Dimmer, which gets a target brightness and a fade
 * time.
 */
#region using

using BravoNor.Game;
using BravoNor.Utilities;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;

#endregion

namespace BravoNor.UI
{
	public class DeckHeaderHeroIconView : MonoBehaviour
	{
		public Image HeroIcon;
		public GameObject LockIcon;
		public Dimmer Dimmer;

		public Animator Animator;
		public string LockedAnimTrigger;
		public string ImmediateAnimTrigger;
		public string SelectTapAnimTrigger;

		public float DisabledDimAmount;
		public float DisableDimTime;
		public float EnableDimTime;

		public Signal OnTapped = new Signal();

		public void Awake()
		{
			// Runs once on Awake, before SetEnabled can give the Dimmer a target.
			this.Dimmer.ScrapeRenderers();
		}

		public void SetHeroIcon(Sprite image)
		{
			this.HeroIcon.sprite = image;
		}

		public void SetEnabled(bool enable, bool immediate)
		{
			// Enabled icons go to full brightness (1.0), and disabled ones go to
			// DisabledDimAmount.
			this.Dimmer.SetTarget(enable ? 1.0f : this.DisabledDimAmount);
			// Immediate changes use zero fade time. Otherwise the time depends on the direction:
			// EnableDimTime when brightening, DisableDimTime when dimming.
			this.Dimmer.DimTime = immediate ? 0.0f : enable ? this.EnableDimTime : this.DisableDimTime;
		}

		public void SetLocked(bool locked, bool immediate)
		{
			this.Animator.SetBool(this.LockedAnimTrigger, locked);

			if (immediate)
			{
				// The extra trigger lets the Animator skip to the new lock state instead of
				// playing the transition.
				this.Animator.SetTrigger(this.ImmediateAnimTrigger);
			}
		}

		public void PlaySelectTap()
		{
			this.Animator.SetTrigger(this.SelectTapAnimTrigger);
		}

		public void HandleButtonTapped()
		{
			// The selection panel subscribes here once per icon, binding the hero id.
			this.OnTapped.Dispatch();
		}

		public void AnimateDimmerToDisabled()
		{
			SetEnabled(false, false);
		}

		public void AnimateDimmerToEnabled()
		{
			SetEnabled(true, false);
		}
	}
}
