using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    /// <summary>
    /// Takes a card off the board: out of its lane and out of every active-target list, dead, and
    /// into its player's discard pile when the player has one. Runs after AfterlifeSystem, which
    /// may cancel the discard.
    /// </summary>
    public class DiscardFromPlaySystem : EffectSystem
    {
        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public History History { private get; set; }

        [Inject]
        public LaneModifier LaneModifier { private get; set; }

        [Inject]
        public ActiveTargetRemover ActiveTargetRemover { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<DiscardFromPlayEffect>(ProcessEffect);
        }

        /// <summary>
        /// An unknown id changes nothing and writes no record.
        /// </summary>
        public void ProcessEffect(DiscardFromPlayEffect effect)
        {
            Entity card = Model.GetEntityById(effect.TargetId);
            if (card == null)
            {
                return;
            }

            // The face-down state is read before it is removed, so the record can still report it.
            bool wasFaceDown = card.HasComponent<FaceDown>();
            card.RemoveComponent<FaceDown>();
            LaneModifier.RemoveCardFromLanes(card);
            ActiveTargetRemover.RemoveFromActiveTargets(card.Id);
            // GetOrAdd gives an already dead card no second Dead component.
            card.GetOrAddComponent<Dead>();
            AddToDiscardPile(card);

            History.AddRecord<DiscardFromPlayRecord>().SetDataFromEffect(effect, wasFaceDown);
        }

        private void AddToDiscardPile(Entity card)
        {
            // With no association or no pile, only this step is skipped. The card has already left
            // its lane and its active targets and is dead.
            DiscardPileAssociation association =
                Model.GetComponentByEntityId<DiscardPileAssociation>(PlayerUtils.GetPlayerId(card));
            DiscardPile pile = association == null
                ? null
                : Model.GetComponentByEntityId<DiscardPile>(association.DiscardPileId);
            if (pile == null)
            {
                return;
            }

            pile.CardIds.Add(card.Id);
            card.GetOrAddComponent<DiscardPileElement>().DiscardPileId = association.DiscardPileId;
        }
    }
}
