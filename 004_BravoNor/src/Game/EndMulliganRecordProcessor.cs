/*
 * Maps mulligan records onto PvP state-machine events and queued animations. An EndMulliganRecord
 * for the local player fires PlayerMulligan and queues an EndMulliganAnimation for that player's
 * hand view and the local mulligan screen. For the opponent it only fires OpponentMulligan. A
 * MulliganPhaseEndRecord queues a draw animation for the cards the opponent's hand view holds at
 * that moment.
 */
using System.Collections.Generic;
using BravoNor.Engine.Records;
using BravoNor.Engine;
using BravoNor.Core.Utilities;

namespace BravoNor.Game
{
    public class EndMulliganRecordProcessor
    {
        [Inject]
        public EffectAnimationFactory AnimationFactory { private get; set; }

        [Inject]
        public EffectAnimationQueue AnimationQueue {private get; set;}

        [Inject]
        public EntityModel EntityModel {private get; set;}

        [Inject]
        public GameModel GameModel {private get; set;}

        [Inject]
        public EntityViewMapper EntityViewMapper {private get; set;}

        [Inject]
        public NonEntityViewMapper NonEntityViewMapper {private get; set;}
    
        [Inject]
        public PvpStateMachine PvpStateMachine {private get; set;}

        public void ProcessRecord(EndMulliganRecord record)
        {
            int playerId = record.GetEntityId(RecordKey.PlayerId);

            if (GameModel.IsLocalPlayer(playerId))
            {
                // The event is raised now, while the animation added next only plays when the
                // queue reaches it.
                PvpStateMachine.Event(PvpEvent.PlayerMulligan);
                AddEndMulliganAnimation(playerId);
            }
            else
            {
                PvpStateMachine.Event(PvpEvent.OpponentMulligan);
            }
        }

        private void AddEndMulliganAnimation(int playerId)
        {
            // Setup Animation Data
            Entity player = EntityModel.GetEntityById(playerId);
            // The chain runs from player entity to hand entity to its id and then to the hand view
            // mapped to that id.
            Entity handEntity = PlayerUtils.GetHandEntityFromPlayer(player, EntityModel);
            int handEntityId = handEntity.Id;
        
            // Get Hand View from id
            HandView handView = EntityViewMapper.GetViewObject<HandView>(handEntityId);
            MulliganView mulliganView = NonEntityViewMapper.GetViewObject<MulliganView>(NonEntityViewId.LocalMulliganScreen);
        
            // Animate
            EndMulliganAnimation animation = AnimationFactory.CreateEffectAnimation<EndMulliganAnimation>();
            animation.Hand = handView;
            animation.MulliganUI = mulliganView;
            AnimationQueue.AddAnimation(animation);
        }

        public void ProcessRecord(MulliganPhaseEndRecord record)
        {
            // The opponent's hand is found by a fixed non-entity id, unlike the local hand, which
            // is resolved through its entity.
            HandView opponentHand = NonEntityViewMapper.GetViewObject<HandView>(NonEntityViewId.OpponentHand);
            List<CardView> opponentCards = opponentHand.GetCardsInHand();
            DrawCardsForHandAnimation drawCardsAction = opponentHand.CreateDrawCardAnimation(opponentCards, AnimationFactory);
            AnimationQueue.AddAnimation(drawCardsAction);
        }
    }
}
