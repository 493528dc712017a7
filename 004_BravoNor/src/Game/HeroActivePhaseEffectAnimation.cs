/*
 * One-shot effect animation that plays the active-hero sound for the local or opposing hero and
 * completes immediately, in the same call that starts it.
 */
namespace BravoNor.Game
{
	using BravoNor.UI;
	using UnityEngine;

	public class HeroActivePhaseEffectAnimation : EffectAnimation
	{
		[Inject]
		public CurrentNodeConfigGrabber Graboid { private get; set; }
		
		[Inject]
		public SoundManagerInterface SoundManagerInterface { private get; set; }
		
		[Inject]
		public GameConfig Config { private get; set; }

		public bool IsLocal;
		private bool IsComplete;
		
		public override bool IsCompleted()
		{
			return IsComplete;
		}

		public override bool CanYield()
		{
			return IsComplete;
		}
		
		protected override void OnStarted()
		{
			var heroId = GetHeroId();
			// The sound event name is built by appending the hero id to a fixed prefix.
			SoundManagerInterface.GenericSoundEvent("Meta_ActiveHero_" + heroId, null);
 			// Completion is set before the signal is dispatched, so listeners see IsCompleted and
 			// CanYield as true.
 			IsComplete = true;
			CompleteSignal.Dispatch(this);
		}

		private string GetHeroId()
		{
			if (IsLocal)
			{
				var localHeroId = Config.PlayerSelectionData.HeroId;
				// When the selection data has no hero id, the current node config supplies it.
				if (localHeroId == null)
				{
					localHeroId = Graboid.GrabCurrentConfig().PlayerConfig.HeroId;
				}

				return localHeroId;
			}

			var opponentHeroId = Config.OpponentSelectionData.HeroId;
			if (opponentHeroId == null)
			{
				opponentHeroId = Graboid.GrabCurrentConfig().OpponentConfig.HeroId;
			}

			return opponentHeroId;
		}
	}
}
