/*
 * Connects the explosion view to exactly one of the two show signals, chosen by the view's IsLocal
 * flag. Signal dispatches therefore play only the matching local or opponent explosion.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace BravoNor.Game
{
	public class FinalBlowExplosionViewMediator : Mediator
	{
		[Inject]
		public FinalBlowExplosionView View { private get; set; }

		[Inject]
		public ShowOpponentFinalBlowExplosionSignal ShowOpponentFinalBlowSignal { private get; set; }

		[Inject]
		public ShowLocalFinalBlowExplosionSignal ShowLocalFinalBlowSignal { private get; set; }

		public override void OnRegister()
		{
			if (View.IsLocal)
				ShowLocalFinalBlowSignal.AddListener (View.PlayExplosion);
			else
				ShowOpponentFinalBlowSignal.AddListener (View.PlayExplosion);
		}

		public override void OnRemove ()
		{
			// Removes the listener from both signals, so teardown works whichever one OnRegister
			// chose.
			ShowLocalFinalBlowSignal.RemoveListener (View.PlayExplosion);
			ShowOpponentFinalBlowSignal.RemoveListener (View.PlayExplosion);
		}
	}
}
