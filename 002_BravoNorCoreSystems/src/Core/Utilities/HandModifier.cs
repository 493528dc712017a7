using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
    public class HandModifier
    {
        /// <summary>
        /// The card goes to the end of the hand and points back at it through HandElement. The hand
        /// limit is the caller's to check.
        /// </summary>
        public void AddCard(Entity hand, Entity card)
        {
            hand.GetComponent<Hand>().CardIds.Add(card.Id);
            card.GetOrAddComponent<HandElement>().HandEntityId = hand.Id;
        }
    }
}
