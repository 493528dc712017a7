using System.Collections.Generic;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// Decides whether a card may be played as a play describes it: the card is in the player's
    /// hand, the phase allows it and the player can pay (unless forced), a fighter goes into a
    /// lane with room on the player's side (the engine's LaneModifier decides), and a card whose ability
    /// takes a chosen target names one it may take.
    /// </summary>
    public class Validator : Poolable
    {
        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public EffectCollection Effects { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public TargetEntityFinder TargetFinder { private get; set; }

        [Inject]
        public SunCountCalculator SunCountCalculator { private get; set; }

        [Inject]
        public LaneModifier LaneModifier { private get; set; }

        /// <summary>
        /// Set to false to skip the phase and cost checks for a forced play; it goes back to true
        /// when the validator returns to the pool.
        /// </summary>
        public bool ChecksPhaseAndCost = true;

        public ServiceFailure Validate(Play play)
        {
            Entity card = Model.GetEntityById(play.CardId);
            Entity player = Model.GetEntityById(play.PlayerId);
            // If either id has no entity, the result is NullFailure, before any other check.
            if (card == null || player == null)
            {
                return ServiceFailure.NullFailure;
            }
            Entity hand = PlayerUtils.GetHandEntityFromPlayer(player, Model);
            // A player with no hand entity gets the same failure as a card that is not in the
            // hand.
            if (hand == null || !hand.GetComponent<Hand>().CardIds.Contains(card.Id))
            {
                return ServiceFailure.CardNotInHand;
            }

            if (ChecksPhaseAndCost)
            {
                ServiceFailure phaseFailure = ValidatePhase(card, player);
                if (phaseFailure != ServiceFailure.DidNotFail)
                {
                    return phaseFailure;
                }
                // Fails only when the cost exceeds the available sun: a cost of 3 with 3 sun
                // passes. A FreeSunCost card costs 0.
                if (GetCost(card) > GetAvailableSun(player))
                {
                    return ServiceFailure.NotEnoughResources;
                }
            }

            // A fighter is checked only for its lane, and any other card only for its targets.
            return IsFighter(card) ? ValidateLane(play, card) : ValidateTargets(play, card);
        }

        /// <summary>
        /// The targets worth trying for a card: every lane for a fighter, every entity its
        /// chosen-target ability may take, or none (-1) for a card that chooses nothing.
        /// </summary>
        public List<int> GetCandidateTargets(int cardId, int playerId)
        {
            List<int> candidates = new List<int>();
            Entity card = Model.GetEntityById(cardId);
            if (card == null)
            {
                return candidates;
            }
            // Lists every lane, even full or water lanes; Validate filters them out.
            if (IsFighter(card))
            {
                foreach (Entity entity in Model.GetAllEntities())
                {
                    if (entity.HasComponent<Lane>())
                    {
                        candidates.Add(entity.Id);
                    }
                }
                return candidates;
            }

            Entity manual = FindManualTargetEffectEntity(card);
            if (manual == null)
            {
                // The single -1 gives callers one candidate to try for a card that chooses
                // nothing.
                candidates.Add(-1);
                return candidates;
            }
            PoolableList<Entity> targets = FindTargets(manual, card);
            foreach (Entity target in targets)
            {
                candidates.Add(target.Id);
            }
            // The ids are copied out first, so the pooled list can go back.
            Instances.Return(targets);
            return candidates;
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            // Restores the default, so a pooled validator never carries a skipped check into its
            // next use.
            ChecksPhaseAndCost = true;
        }

        /// <summary>
        /// Zombies play fighters in their main phase and tricks in the surprise phase (fighters
        /// too once allowed to); plants play anything in theirs.
        /// </summary>
        private ServiceFailure ValidatePhase(Entity card, Entity player)
        {
            Effect front = Effects.Peek();
            // Matches BlockingEffect by exact type, so its subclasses do not open play; only the
            // surprise phase is accepted besides it.
            if (front == null || !(front.GetType() == typeof(BlockingEffect) || front is SurprisePhaseBlockingEffect))
            {
                return ServiceFailure.NotPlayCardPhase;
            }
            // The phase's TargetId must be the player making the play.
            if (front.TargetId != player.Id)
            {
                return ServiceFailure.WrongPlayer;
            }
            // Plants skip the fighter and trick rules below.
            if (player.HasComponent<Plants>())
            {
                return ServiceFailure.DidNotFail;
            }
            bool surprise = front is SurprisePhaseBlockingEffect;
            bool fighter = IsFighter(card);
            // For zombies, a fighter in the surprise phase needs CanPlayFighterInSurprisePhase.
            if (surprise && fighter && !card.HasComponent<CanPlayFighterInSurprisePhase>())
            {
                return ServiceFailure.CardNotPlayableDuringPhase;
            }
            // Outside the surprise phase, zombies may play fighters only.
            if (!surprise && !fighter)
            {
                return ServiceFailure.CardNotPlayableDuringPhase;
            }
            return ServiceFailure.DidNotFail;
        }

        private ServiceFailure ValidateLane(Play play, Entity card)
        {
            // A fighter needs exactly one lane; zero targets or several give HasNoTarget.
            if (play.Targets.Count != 1)
            {
                return ServiceFailure.HasNoTarget;
            }
            Entity laneEntity = Model.GetEntityById(play.Targets[0]);
            if (laneEntity == null || !laneEntity.HasComponent<Lane>())
            {
                return ServiceFailure.IsNotALane;
            }
            // A water lane takes only Aquatic cards.
            if (laneEntity.HasComponent<WaterTerrain>() && !card.HasComponent<Aquatic>())
            {
                return ServiceFailure.IsNotAquatic;
            }
            // LaneModifier judges room for this card on this player's side of the lane.
            return LaneModifier.HasRoom(laneEntity.Id, card, play.PlayerId) ? ServiceFailure.DidNotFail : ServiceFailure.LaneIsFull;
        }

        private ServiceFailure ValidateTargets(Play play, Entity card)
        {
            Entity manual = FindManualTargetEffectEntity(card);
            // A card with no manual, play-triggered target effect passes with any targets, even
            // none.
            if (manual == null)
            {
                return ServiceFailure.DidNotFail;
            }
            if (play.Targets.Count == 0)
            {
                return ServiceFailure.HasNoTarget;
            }
            PoolableList<Entity> targets = FindTargets(manual, card);
            bool valid = true;
            // Every named target must be valid; one invalid target fails the whole play.
            foreach (int targetId in play.Targets)
            {
                valid &= targets.Exists(target => target.Id == targetId);
            }
            Instances.Return(targets);
            return valid ? ServiceFailure.DidNotFail : ServiceFailure.InvalidTarget;
        }

        /// <summary>
        /// The card is the self of the query; the caller must return the pooled list.
        /// </summary>
        private PoolableList<Entity> FindTargets(Entity effectEntity, Entity card)
        {
            EntityQueryContext context = Instances.Acquire<EntityQueryContext>();
            context.Model = Model;
            context.SelfId = card.Id;
            PoolableList<Entity> targets = TargetFinder.FindValidPrimaryTargets(effectEntity, context);
            Instances.Return(context);
            return targets;
        }

        /// <summary>
        /// Returns the first effect entity with a Manual primary filter and a PlayTrigger; ids with
        /// no entity are skipped.
        /// </summary>
        private Entity FindManualTargetEffectEntity(Entity card)
        {
            EffectEntities effectEntities = card.GetComponent<EffectEntities>();
            if (effectEntities == null)
            {
                return null;
            }
            foreach (int effectEntityId in effectEntities.EntityIds)
            {
                Entity effectEntity = Model.GetEntityById(effectEntityId);
                PrimaryTargetFilter filter = effectEntity == null ? null : effectEntity.GetComponent<PrimaryTargetFilter>();
                if (filter != null && filter.SelectionType == TargetSelectionType.Manual && effectEntity.HasComponent<PlayTrigger>())
                {
                    return effectEntity;
                }
            }
            return null;
        }

        /// <summary>
        /// Any card with both Attack and Health counts as a fighter.
        /// </summary>
        private static bool IsFighter(Entity card)
        {
            return card.HasComponent<Attack>() && card.HasComponent<Health>();
        }

        private static int GetCost(Entity card)
        {
            if (card.HasComponent<FreeSunCost>())
            {
                return 0;
            }
            return new SunCostCalculator().CalculateSunCost(card.GetComponent<SunCost>());
        }

        private int GetAvailableSun(Entity player)
        {
            SunCounter counter = player.GetComponent<SunCounter>();
            // A player without a SunCounter has 0 sun, so only cards costing 0 or less can pass.
            return counter == null ? 0 : SunCountCalculator.GetAvailableSun(counter);
        }
    }
}
