using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// Makes placeholder cards for draws whose real card must stay unknown, such as the
    /// opponent's hand.
    /// </summary>
    public class DummyCardFactory
    {
        [Inject]
        public EntityModel Model { private get; set; }

        /// <summary>
        /// The card carries only a Card component with the invalid guid, so nothing can tell
        /// which card it stands for.
        /// </summary>
        public Entity CreateDummyCard()
        {
            Entity card = Model.CreateEntity();
            card.AddComponent<Card>().Guid = Card.INVALID_CARD_GUID;
            return card;
        }
    }
}
