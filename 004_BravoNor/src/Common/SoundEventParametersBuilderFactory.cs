/*
 * Chooses and fills a sound event parameters builder for an effect animation, matching its runtime
 * type in a fixed order. It returns null when no case applies. Card values come from the injected
 * CardTypeUtils, AudioUtils and GameModel. Sidekick counts come from scanning lane entities
 * through PlayableLocationEntityFinder. All four injections must be in place before CreateBuilder
 * runs.
 */
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.injector.api;
using BravoNor;
using BravoNor.Utilities;
using BravoNor.Game;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Core.Utilities;
using BravoNor.Core.Systems.Utilities;
using Assets.Scripts.Game;

namespace BravoNor.Common
{
    public class SoundEventParametersBuilderFactory
    {
        [Inject]
        public CardTypeUtils CardTypeUtils { private get; set; }

        [Inject]
        public BravoNor.Core.Utilities.GameModel GameModel { private get; set; }

        [Inject]
        public AudioUtils AudioUtils { private get; set; }

		[Inject]
		public PlayableLocationEntityFinder PlayableLocationEntityFinder { private get; set; }

        public SoundEventParametersBuilderFactory()
        {
        }

        public virtual SoundEventParametersBuilder CreateBuilder(EffectAnimation effectAnimation)
        {
            LaneCombatStartEffectAnimation laneCombatStartAnimation = effectAnimation as LaneCombatStartEffectAnimation;
            if (laneCombatStartAnimation != null)
            {
                return new LaneCombatStartSoundEventParametersBuilder(laneCombatStartAnimation.LaneId);
            }

            DeductSunAnimation deductSunAnimation = effectAnimation as DeductSunAnimation;
            if (deductSunAnimation != null)
            {
                // If the view is not a SunCountViewComponent, this case does not return and
                // control falls through to the later type checks.
                SunCountViewComponent sunView = deductSunAnimation.SunView as SunCountViewComponent;
                if (sunView != null)
                {
                    // The counter is treated as local only when its view id is the ally sun
                    // counter. Any other id counts as the opponent's.
                    bool isLocal = sunView.ViewId == NonEntityViewId.AllySunCounter;
                    // Subtracts the deducted amount from the sun the view reports. Example: 5
                    // available and 2 deducted gives 3.
                    int currentSunAmount = sunView.GetAvailableSun() - deductSunAnimation.Info.AmountDeducted;
                    return new DeductSunAnimationSoundEventParametersBuilder(isLocal, currentSunAmount);
                }
            }

            SetAvailableSunAnimation setAvailableSunAnimation = effectAnimation as SetAvailableSunAnimation;
            if (setAvailableSunAnimation != null)
            {
                // Reuses the deduct-sun builder, passing the animation's own locality flag and sun
                // amount directly.
                return new DeductSunAnimationSoundEventParametersBuilder(setAvailableSunAnimation.IsLocal, setAvailableSunAnimation.AvailableSun);
            }

            PlayCardToLaneAnimation playCardToLaneAnimation = effectAnimation as PlayCardToLaneAnimation;
            if (playCardToLaneAnimation != null)
            {
                int cardId = playCardToLaneAnimation.CardId;
                bool isLocal = GameModel.IsLocalPlayersCard(cardId);

                // Card plays fill the card slots (audio card type, health, attack) and pass zero
                // for the three sidekick counts. The phase indicator call below does the reverse.
                return new LaneCombatEffectAnimationSoundEventParametersBuilder(
                    playCardToLaneAnimation,
					isLocal,
					0,
                    AudioUtils.GetAudioCardType(cardId),
                    CardTypeUtils.GetCardHealth(cardId),
                    CardTypeUtils.GetCardAttack(cardId),
					0,
                    0);
            }

			UpdatePhaseIndicatorEffectAnimation updatePhaseIndicatorAnimation = effectAnimation as UpdatePhaseIndicatorEffectAnimation;
			if (updatePhaseIndicatorAnimation != null)
			{
				// Each call rescans every lane, so the lanes are walked twice here.
				int allySidekicksAmount = GetSidekicksAmount(true);
				int enemySidekicksAmount = GetSidekicksAmount(false);
				// The neutral count is the sum of both sides. Example: 3 ally and 2 enemy fighters
				// give 5.
				int neutralSidekicksAmount = allySidekicksAmount + enemySidekicksAmount;

				// Phase changes always pass true for locality, null for the card type and zero for
				// health and attack.
				return new LaneCombatEffectAnimationSoundEventParametersBuilder(
					updatePhaseIndicatorAnimation,
					true,
					allySidekicksAmount,
					null,
					0,
					0,
					enemySidekicksAmount,
					neutralSidekicksAmount);
			}

            return null;
        }

		/// <summary>
		/// Counts fighters for one side across all lanes. It skips entities without a Lane
		/// component and returns 0 when there are no lanes.
		/// </summary>
		private int GetSidekicksAmount(bool isLocal)
		{
			List<Entity> laneEntities = PlayableLocationEntityFinder.FindLaneEntities();
			int sidekicksAmount = 0;

			foreach (Entity laneEntity in laneEntities) {
				Lane laneComponent = laneEntity.GetComponent<Lane>();

				if (laneComponent != null) {
					// Example: a lane with 4 fighters, 1 of them the local player's, adds 1 when
					// isLocal is true and 3 when it is false. So every non-local fighter counts as
					// enemy.
					int allyFightersAmount = laneComponent.GetNumFightersForPlayer(GameModel.LocalPlayerId);

					if (isLocal) {
						sidekicksAmount += allyFightersAmount;
					} else {
						sidekicksAmount += laneComponent.GetNumTotalFighters() - allyFightersAmount;
					}
				}
			}

			return sidekicksAmount;
		}
    }
}
