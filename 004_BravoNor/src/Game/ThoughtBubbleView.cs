/*
 * A thought bubble whose visibility is driven through an Animator bool and whose sprite can be
 * tinted.
 */
using BravoNor.Common;
using BravoNor.Engine.Components;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.Game
{
	public class ThoughtBubbleView: View
	{
		public SpriteRenderer Image;
		bool IsVisible;
		Animator Animator;

		protected override void Awake()
		{
			base.Awake();
			Animator = GetComponent<Animator>();
			AnimatorSyncer.SyncAnimator(Animator);

			// A visibility value set before Awake is only stored, because Animator is still null
			// at that point. Replaying it here pushes it to the animator.
			SetIsVisible(IsVisible);
		}

		public void SetIsVisible(bool isVisible)
		{
			IsVisible = isVisible;

			if (Animator != null)
			{
				Animator.SetBool(AnimatorParameters.IsVisible.Id, IsVisible);
			}
		}

		public void SetColor(Color color)
		{
			Image.color = color;
		}
	}
}
