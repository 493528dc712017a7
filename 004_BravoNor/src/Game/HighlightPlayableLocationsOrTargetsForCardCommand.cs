/*
 * Highlights where the dragged card may be played, only while the input state is one of the
 * choose-target-for-play states. It asks GameStateUtils for the card's valid targets under a
 * play-card validator and sends one signal per target, picking the kind of signal from the target.
 * A target equal to the one-time-effect zone stands for the whole board and fans out to one
 * valid-target signal per lane; a fighter card aimed at a lane becomes a playable-location signal;
 * anything else is a plain valid-target signal.
 */
using BravoNor.Application;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using System.Collections.Generic;

namespace BravoNor.Game
{
    public class HighlightPlayableLocationsOrTargetsForCardCommand : HeroesCommand
    {
        [Inject]
        public GameInputState GameInputState { private get; set; }

        [Inject]
        public DragModel DragModel { private get; set; }

        [Inject]
        public ValidTargetSignalDispatcher ValidTargetSignalDispatcher { private get; set; }

        [Inject]
        public ValidLocationSignalDispatcher ValidLocationSignalDispatcher { private get; set; }

        [Inject]
        public GameModel GameModel { private get; set; }

        [Inject]
        public CardTypeUtils CardTypeUtils { private get; set; }

        [Inject]
        public EntityUtils EntityUtils { private get; set; }

        [Inject]
        public InstanceManager InstanceManager { private get; set; }

        [Inject]
        public GameStateUtils GameStateUtils { private get; set; }

        [Inject]
        public ValidatorFactory ValidatorFactory { private get; set; }

        [Inject]
        public PlayableLocationEntityFinder PlayableLocationEntityFinder { private get; set; }

        public override void Execute()
        {
            if (GameInputStateUtils.IsChooseTargetForPlayCardState(GameInputState))
            {
                // A card entity id of -1 means no card is being dragged, so nothing is
                // highlighted.
                if (DragModel.CardEntityId == -1)
                {
                    return;
                }

                HiglightPlaybleTargetsCard(DragModel.CardEntityId);
            }
        }

        private void HiglightPlaybleTargetsCard(int cardEntityId)
        {
            Validator cardPlayableValidator = ValidatorFactory.CreatePlayCardValidator();
            PoolableList<int> validTargets = GameStateUtils.GetValidPlayTargetsForCard(GameModel.LocalPlayerId, cardEntityId, cardPlayableValidator);
            foreach (int targetId in validTargets)
            {
                ActivateLightForTarget(cardEntityId, targetId);
            }

            // The pooled target list goes back to the InstanceManager after the loop.
            InstanceManager.Return(validTargets);
        }

        private void ActivateLightForTarget(int cardId, int targetEntityId)
        {
            // The zone entity is looked up again for every target, not once per command.
            Entity oneTimeEffectZone = PlayableLocationEntityFinder.FindOneTimeEffectZoneEntity();
            if (targetEntityId == oneTimeEffectZone.Id)
            {
                HighlightBoard(cardId);
            }
            else
            {
                bool isCardFighter = CardTypeUtils.IsFighterCard(cardId);
                bool isTargetLane = EntityUtils.IsLane(targetEntityId);
                // Example: a fighter dropped on a lane yields a location signal, while a
                // non-fighter aimed at the same lane yields a valid-target signal.
                if (isTargetLane && isCardFighter)
                {
                    ValidLocationSignalDispatcher.SendBecamePlayableLocationSignal(cardId, targetEntityId);
                }
                else
                {
                    ValidTargetSignalDispatcher.SendValidTargetSignal(cardId, targetEntityId);
                }
            }
        }

        private void HighlightBoard(int sourceId)
        {
            List<Entity> laneEntities = PlayableLocationEntityFinder.FindLaneEntities();
            foreach (Entity laneEntity in laneEntities)
            {
                ValidTargetSignalDispatcher.SendValidTargetSignal(sourceId, laneEntity.Id);
            }
        }
    }
}
