using System.Collections.Generic;
using BravoNor.CardInspection;
using BravoNor.Engine.Components;

namespace BravoNor.Game
{
    public partial class CardInspectionUtilities
    {
        /// <summary>
        /// Pages through every card on the board in board order (lane by lane, then by side and
        /// place in the lane). Same index rule as the hand version: the index is the position
        /// in CardsToBeViewed, so uninspectable cards before it do not shift it.
        /// </summary>
        private void FillWithInspectableCardsInLanes(CardInspectionOverlayConfig config, Engine.Entity inspectedEntity)
        {
            List<Engine.Entity> cardsInLanes = new List<Engine.Entity>();
            foreach (Engine.Entity entity in EntityModel.GetAllEntities())
            {
                if (entity.HasComponent<Card>() && entity.HasComponent<LaneElement>())
                {
                    cardsInLanes.Add(entity);
                }
            }
            cardsInLanes.Sort(LocationSorter);

            for (int i = 0; i < cardsInLanes.Count; i++)
            {
                int cardEntityId = cardsInLanes[i].Id;
                if (CanInspectEntity(cardEntityId))
                {
                    config.CardsToBeViewed.Add(cardsInLanes[i].GetComponent<Card>().Guid);
                    if (cardEntityId == inspectedEntity.Id)
                    {
                        config.InitiallyViewedCardIndex = config.CardsToBeViewed.Count - 1;
                    }
                }
            }
        }
    }
}
