using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Utilities
{
    public class GameStateUtils
    {
        [Inject]
        public History History { private get; set; }

        [Inject]
        public EffectCollection Effects { private get; set; }

        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public TargetEntityFinder TargetFinder { private get; set; }

        [Inject]
        public ValidatorFactory ValidatorFactory { private get; set; }

        /// <summary>
        /// The game is over once a player has lost, that is once the history holds a LoseRecord.
        /// </summary>
        public bool IsGameOver()
        {
            foreach (Record record in History.GetRecords())
            {
                if (record is LoseRecord)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True for the three steps of a choose-target phase: its start, the blocking choice and
        /// its end.
        /// </summary>
        public bool IsEffectChooseTargetPhase(Effect effect)
        {
            return effect is ChooseTargetPhaseStartEffect
                || effect is ChooseTargetBlockingEffect
                || effect is ChooseTargetPhaseEndEffect;
        }

        /// <summary>
        /// A phase in which cards are played: a main phase (a plain blocking effect) or the
        /// surprise phase.
        /// </summary>
        public bool IsEffectPlayCardPhase(Effect effect)
        {
            return effect != null && (effect.GetType() == typeof(BlockingEffect) || effect is SurprisePhaseBlockingEffect);
        }

        public bool IsPlayCardPhase()
        {
            return IsEffectPlayCardPhase(Effects.Peek());
        }

        /// <summary>
        /// The front effect waits on this player (a mulligan waits on both).
        /// </summary>
        public bool IsPlayerTurn(int playerId)
        {
            Effect front = Effects.Peek();
            if (front == null || IsGameOver())
            {
                return false;
            }
            if (front is MulliganPhaseBlockingEffect)
            {
                return Model.GetComponentByEntityId<Mulligan>(playerId) != null;
            }
            return front.TargetId == playerId && !(front is UnresolvableBlockingEffect);
        }

        /// <summary>
        /// The player must answer a choice or a superblock outside its own play phase.
        /// </summary>
        public bool IsInterruptPhaseFor(int playerId)
        {
            Effect front = Effects.Peek();
            return front != null && front.TargetId == playerId
                && (front is ChooseTargetBlockingEffect || front is SuperblockPhaseBlockingEffect);
        }

        /// <summary>
        /// The entity whose targets are being chosen in a choose-target phase, or -1.
        /// </summary>
        public int GetCurrentPrimaryTarget()
        {
            ChooseTargetBlockingEffect choice = Effects.Peek() as ChooseTargetBlockingEffect;
            return choice == null ? -1 : choice.SourceId;
        }

        public PoolableList<int> GetHandCardsForPlayer(int playerId)
        {
            PoolableList<int> cards = Instances.Acquire<PoolableList<int>>();
            Entity player = Model.GetEntityById(playerId);
            Entity hand = player == null ? null : PlayerUtils.GetHandEntityFromPlayer(player, Model);
            if (hand != null)
            {
                cards.AddRange(hand.GetComponent<Hand>().CardIds);
            }
            return cards;
        }

        public bool HasPlayableCards(int playerId)
        {
            if (!IsPlayCardPhase() || !IsPlayerTurn(playerId))
            {
                return false;
            }
            Validator validator = ValidatorFactory.CreatePlayCardValidator();
            foreach (int cardId in GetHandCardsForPlayer(playerId))
            {
                PoolableList<Play> plays = GetValidPlaysForCard(playerId, cardId, validator);
                bool any = plays.Count > 0;
                ReturnPlays(plays);
                if (any)
                {
                    Instances.Return(validator);
                    return true;
                }
            }
            Instances.Return(validator);
            return false;
        }

        /// <summary>
        /// Every play the player may make now: the answers to the effect at the front of the
        /// queue. Empty when the game is over or the front effect waits on someone else.
        /// </summary>
        public PoolableList<Play> GetValidPlays(int playerId)
        {
            PoolableList<Play> plays = Instances.Acquire<PoolableList<Play>>();
            Effect front = Effects.Peek();
            if (front == null || IsGameOver())
            {
                return plays;
            }

            if (front is MulliganPhaseBlockingEffect)
            {
                if (Model.GetComponentByEntityId<Mulligan>(playerId) != null)
                {
                    foreach (int cardId in GetHandCardsForPlayer(playerId))
                    {
                        if (Model.GetComponentByEntityId<InitialDraw>(cardId) != null)
                        {
                            plays.Add(CreatePlay(PlayType.Mulligan, playerId, cardId));
                        }
                    }
                    plays.Add(CreatePlay(PlayType.EndMulligan, playerId, -1));
                }
                return plays;
            }

            if (front.TargetId != playerId)
            {
                return plays;
            }

            ChooseTargetBlockingEffect choice = front as ChooseTargetBlockingEffect;
            SuperblockPhaseBlockingEffect superblock = front as SuperblockPhaseBlockingEffect;
            if (choice != null)
            {
                PoolableList<int> targets = TargetFinder.FindValidTargetsFromEffect(choice);
                foreach (int targetId in targets)
                {
                    Play play = CreatePlay(PlayType.SelectTarget, playerId, -1);
                    play.Targets.Add(targetId);
                    plays.Add(play);
                }
                Instances.Return(targets);
            }
            else if (superblock != null)
            {
                if (GetHandCardsForPlayer(playerId).Contains(superblock.DrawnCardId))
                {
                    plays.Add(CreatePlay(PlayType.PlaySuperBlock, playerId, superblock.DrawnCardId));
                }
                plays.Add(CreatePlay(PlayType.KeepSuperBlock, playerId, -1));
            }
            else if (IsEffectPlayCardPhase(front))
            {
                Validator validator = ValidatorFactory.CreatePlayCardValidator();
                foreach (int cardId in GetHandCardsForPlayer(playerId))
                {
                    PoolableList<Play> cardPlays = GetValidPlaysForCard(playerId, cardId, validator);
                    plays.AddRange(cardPlays);
                    cardPlays.Clear();
                    Instances.Return(cardPlays);
                }
                Instances.Return(validator);
                plays.Add(CreatePlay(PlayType.EndTurn, playerId, -1));
            }
            return plays;
        }

        /// <summary>
        /// The plays of one card that the validator allows: a fighter into each lane, a card
        /// whose ability takes a chosen target on each target, any other card without target.
        /// </summary>
        public PoolableList<Play> GetValidPlaysForCard(int playerId, int cardId, Validator validator)
        {
            PoolableList<Play> plays = Instances.Acquire<PoolableList<Play>>();
            foreach (int targetId in validator.GetCandidateTargets(cardId, playerId))
            {
                Play play = CreatePlay(PlayType.PlayCard, playerId, cardId);
                if (targetId != -1)
                {
                    play.Targets.Add(targetId);
                }
                if (validator.Validate(play) == ServiceFailure.DidNotFail)
                {
                    plays.Add(play);
                }
                else
                {
                    Instances.Return(play);
                }
            }
            return plays;
        }

        /// <summary>
        /// The lanes or entities the card may be played on.
        /// </summary>
        public PoolableList<int> GetValidPlayTargetsForCard(int playerId, int cardId, Validator validator)
        {
            PoolableList<int> targets = Instances.Acquire<PoolableList<int>>();
            PoolableList<Play> plays = GetValidPlaysForCard(playerId, cardId, validator);
            foreach (Play play in plays)
            {
                foreach (int targetId in play.Targets)
                {
                    if (!targets.Contains(targetId))
                    {
                        targets.Add(targetId);
                    }
                }
            }
            ReturnPlays(plays);
            return targets;
        }

        private Play CreatePlay(PlayType type, int playerId, int cardId)
        {
            Play play = Instances.Acquire<Play>();
            play.Type = type;
            play.PlayerId = playerId;
            play.CardId = cardId;
            return play;
        }

        private void ReturnPlays(PoolableList<Play> plays)
        {
            foreach (Play play in plays)
            {
                Instances.Return(play);
            }
            plays.Clear();
            Instances.Return(plays);
        }
    }
}
