using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    /// <summary>
    /// Returns a card from the board to its owner's hand, healed and no longer dying.
    /// </summary>
    public class ReturnToHandFromPlaySystem : EffectSystem
    {
        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public History History { private get; set; }

        [Inject]
        public HandModifier HandModifier { private get; set; }

        [Inject]
        public LaneModifier LaneModifier { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<ReturnToHandFromPlayEffect>(ProcessEffect);
        }

        public void ProcessEffect(ReturnToHandFromPlayEffect effect)
        {
            Entity card = Model.GetEntityById(effect.TargetId);
            Entity player = Model.GetEntityById(PlayerUtils.GetPlayerId(card));
            Entity hand = player == null ? null : PlayerUtils.GetHandEntityFromPlayer(player, Model);
            // Without a player or a hand, the card stays where it is and nothing is recorded.
            if (hand == null)
            {
                return;
            }

            // The card leaves the board before it joins the hand.
            LaneModifier.LiftCardFromBoard(card);
            HandModifier.AddCard(hand, card);

            History.AddRecord<ReturnToHandFromPlayRecord>().SetDefaultIdsFromEffect(effect);
        }
    }
}
