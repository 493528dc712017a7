using System.Collections.Generic;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Records;

namespace BravoNor.Core.AI
{
    /// <summary>
    /// Scores a game state for a player with the AI's scoring values: its hero's life, its
    /// fighters on the board (by attack, health, lane and team-up place) and the cards in its
    /// hand, less the same of the opponent (whose hand counts by size only). A won game scores
    /// above and a lost game below everything else.
    /// </summary>
    public class AiGameStateScorer
    {
        /// <summary>
        /// This must exceed any board score the tables can reach, or a won game could rank below a
        /// strong position.
        /// </summary>
        public const float WIN_SCORE = 1000000f;

        [Inject]
        public AiGameStateScoringValues ScoringValues { private get; set; }

        [Inject]
        public CardDataProvider CardDataProvider { private get; set; }

        public float Score(EntityModel model, History history, int playerId)
        {
            // The history is checked before the board. The first LoseRecord decides, giving
            // -WIN_SCORE when its target is playerId and WIN_SCORE for any other target.
            foreach (Record record in history.GetRecords())
            {
                LoseRecord loss = record as LoseRecord;
                if (loss != null)
                {
                    return loss.TargetId == playerId ? -WIN_SCORE : WIN_SCORE;
                }
            }

            float score = 0f;
            foreach (Entity entity in model.GetAllEntities())
            {
                if (entity.HasComponent<Player>())
                {
                    // Player entities count for playerId and against everyone else.
                    float sign = entity.Id == playerId ? 1f : -1f;
                    Health health = entity.GetComponent<Health>();
                    if (health != null)
                    {
                        score += sign * ScoringValues.GetHeroLifeValue(health.CalculateHealth());
                    }
                    score += sign * ScoreHand(model, entity, entity.Id == playerId);
                }
                Lane lane = entity.GetComponent<Lane>();
                if (lane != null)
                {
                    // No sign is applied here, because ScoreLane signs each fighter by its own
                    // owner.
                    score += ScoreLane(model, entity, lane, playerId);
                }
            }
            return score;
        }

        /// <summary>
        /// What a card of an opening hand is worth: the best mulligan value of its tags, or else
        /// the value of its sun cost.
        /// </summary>
        public float ScoreCardForMulligan(Entity card)
        {
            Card cardComponent = card.GetComponent<Card>();
            CardData data = cardComponent == null ? null : CardDataProvider.GetCardData(cardComponent.Guid);
            // float.MinValue marks that no tag value was found. Tags worth 2 and 5 give 5; with no
            // valued tag, the sun value of the card's cost is used.
            float best = float.MinValue;
            if (data != null)
            {
                foreach (string tag in data.Tags)
                {
                    if (ScoringValues.HasMulliganValueForTag(tag) && ScoringValues.FindMulliganValueForTag(tag) > best)
                    {
                        best = ScoringValues.FindMulliganValueForTag(tag);
                    }
                }
            }
            return best != float.MinValue ? best : ScoringValues.GetCardSunValue(GetCost(card));
        }

        private float ScoreHand(EntityModel model, Entity player, bool isOwnHand)
        {
            Entity hand = PlayerUtils.GetHandEntityFromPlayer(player, model);
            if (hand == null)
            {
                return 0f;
            }
            List<int> cardIds = hand.GetComponent<Hand>().CardIds;
            if (!isOwnHand)
            {
                // The opponent's hand counts by size only: 4 cards give 4 times the per-card
                // value.
                return cardIds.Count * ScoringValues.GetOpponentCardInHandValue();
            }
            float score = 0f;
            foreach (int cardId in cardIds)
            {
                Entity card = model.GetEntityById(cardId);
                int guid = GetGuid(card);
                // With add 1, sun value 2 and mult 1.5, a card scores (1 + 2) * 1.5 = 4.5.
                score += (ScoringValues.GetHandValueAdd(guid) + ScoringValues.GetCardSunValue(GetCost(card))) * ScoringValues.GetHandValueMult(guid);
            }
            return score;
        }

        private float ScoreLane(EntityModel model, Entity laneEntity, Lane lane, int playerId)
        {
            float multiplier;
            float penalty;
            switch (LaneUtils.GetLaneTypeFromEntity(laneEntity))
            {
                case LaneType.Highground:
                    multiplier = ScoringValues.GetHighgroundLaneMultiplier();
                    penalty = ScoringValues.GetHighgroundLaneIndexPenalty();
                    break;
                case LaneType.Water:
                    multiplier = ScoringValues.GetWaterLaneMultiplier();
                    penalty = ScoringValues.GetWaterLaneIndexPenalty();
                    break;
                default:
                    multiplier = ScoringValues.GetGrassLaneMultiplier();
                    penalty = ScoringValues.GetGrassLaneIndexPenalty();
                    break;
            }
            // The weight falls by the penalty for each combat order step: multiplier 1, penalty
            // 0.1 and index 3 give 0.7. A large enough index makes it negative.
            float laneWeight = multiplier - penalty * lane.CombatOrderIndex;

            float score = 0f;
            foreach (int ownerId in Lane.GetPlayersInLane(lane))
            {
                float sign = ownerId == playerId ? 1f : -1f;
                foreach (int fighterId in lane.GetFightersForPlayer(ownerId))
                {
                    score += sign * laneWeight * ScoreFighter(model.GetEntityById(fighterId), lane.GetOrderInLane(fighterId));
                }
            }
            return score;
        }

        private float ScoreFighter(Entity fighter, int orderInLane)
        {
            // Missing and dead fighters add nothing.
            if (fighter == null || fighter.HasComponent<Dead>())
            {
                return 0f;
            }
            int guid = GetGuid(fighter);
            Attack attack = fighter.GetComponent<Attack>();
            Health health = fighter.GetComponent<Health>();
            float value = ScoringValues.GetFighterValueAdd(guid);
            if (attack != null)
            {
                value += ScoringValues.GetFighterAttackValue(attack.CalculateAttack()) * ScoringValues.GetAttackBonusForTeamupPosition(orderInLane);
            }
            if (health != null)
            {
                value += ScoringValues.GetFighterHealthValue(health.CalculateHealth()) * ScoringValues.GetHealthBonusForTeamupPosition(orderInLane);
            }
            return value * ScoringValues.GetFighterValueMult(guid);
        }

        private static int GetGuid(Entity card)
        {
            Card component = card == null ? null : card.GetComponent<Card>();
            // Entities with no Card still get a guid for the per-card lookups.
            return component == null ? Card.INVALID_CARD_GUID : component.Guid;
        }

        private static int GetCost(Entity card)
        {
            // FreeSunCost makes the cost 0 whatever the SunCost says.
            return card.HasComponent<FreeSunCost>() ? 0 : new SunCostCalculator().CalculateSunCost(card.GetComponent<SunCost>());
        }
    }
}
