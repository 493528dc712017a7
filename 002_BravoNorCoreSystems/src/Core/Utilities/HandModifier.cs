using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
    public class HandModifier
    {
        [Inject]
        public EntityModel Model { private get; set; }

        /// <summary>
        /// The card goes to the end of the hand and points back at it through HandElement. The hand
        /// limit is the caller's to check.
        /// </summary>
        public void AddCard(Entity hand, Entity card)
        {
            hand.GetComponent<Hand>().CardIds.Add(card.Id);
            card.GetOrAddComponent<HandElement>().HandEntityId = hand.Id;
        }

        /// <summary>
        /// Takes the card out of the hand that holds it; returns that hand's id, or -1 when the
        /// card was in no hand.
        /// </summary>
        public int RemoveCard(Entity card)
        {
            HandElement element = card.GetComponent<HandElement>();
            if (element == null)
            {
                return -1;
            }

            int handId = element.HandEntityId;
            Hand hand = Model.GetComponentByEntityId<Hand>(handId);
            if (hand != null)
            {
                hand.CardIds.Remove(card.Id);
            }

            card.RemoveComponent<HandElement>();
            return handId;
        }
    }
}
