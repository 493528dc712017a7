/*
 * Progresses gain-cards quest events by the total number of cards in the local player's inventory.
 * The total is the sum of every entry's count, so entries of 3 and 2 copies give an increment of
 * 5.
 */
using BravoNor.Application;
using BravoNor.Core.Data;
using BravoNor.Quests;

namespace BravoNor.Inventory
{
    public class CheckQuestInventoryCommand : CheckOutOfGameQuestCommand<GainCardsQuestEventConfig>
    {
        [Inject]
        public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }

        protected override int GetQuestIncrement()
        {
            Engine.Data.PlayerInventory inventory = PlayerInventoryHolder.GetLocalPlayerInventory();
            int cardsOwned = 0;
            foreach (System.Collections.Generic.KeyValuePair<int, int> entry in inventory.Cards)
            {
                cardsOwned += entry.Value;
            }
            return cardsOwned;
        }
    }
}
