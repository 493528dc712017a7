/*
 * Plays a final blow explosion by sending the enter trigger to its Animator. IsLocal decides which
 * show signal the mediator connects it to.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.Game
{
	public class FinalBlowExplosionView : View
	{
		public bool IsLocal;

		private Animator Animator;

		protected override void Awake()
		{
			base.Awake ();
			Animator = GetComponent<Animator> ();
			BravoNor.Common.AnimatorSyncer.SyncAnimator (Animator);
		}

		public void PlayExplosion()
		{
			Animator.SetTrigger(AnimatorParameters.EnterTrigger.Id);
		}
	}
}
