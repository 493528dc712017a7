/*
 * Picker cell for a hero: shows its sprite, tints it and shows a lock icon when disabled, toggles
 * a new badge, and dispatches its tap signal from HandleTap.
 */
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.UI
{
	public class HeroPickerOptionView : ExpandingPickerOptionView
	{
		public Image SpriteRenderer;
		public Color DisabledSpriteColor;
		public Image LockIcon;
		public GameObject NewBadge;

		public override Signal TapSignal
		{
			get
			{
				return InternalTapSignal;
			}
		}

		public override void SetImage(Sprite sprite)
		{
			SpriteRenderer.sprite = sprite;
		}

		public override void SetEnabled(bool isEnabled)
		{
			// Enabled restores a white tint, leaving the sprite's own colors untouched.
			SpriteRenderer.color = (isEnabled ? Color.white : DisabledSpriteColor);
			LockIcon.gameObject.SetActive(!isEnabled);
		}

		public override void SetNew(bool isNew)
		{
			NewBadge.SetActive(isNew);
		}

		public void HandleTap()
		{
			TapSignal.Dispatch();
		}

		private readonly Signal InternalTapSignal = new Signal();
	}
}
