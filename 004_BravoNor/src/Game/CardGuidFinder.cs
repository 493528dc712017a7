using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// The card guid (the key of the card data) of a card entity.
    /// </summary>
    public class CardGuidFinder
    {
        [Inject]
        public EntityModel Model { private get; set; }

        public int GetAssetId(int cardEntityId)
        {
            Card card = Model.GetComponentByEntityId<Card>(cardEntityId);
            return card == null ? Card.INVALID_CARD_GUID : card.Guid;
        }
    }
}
