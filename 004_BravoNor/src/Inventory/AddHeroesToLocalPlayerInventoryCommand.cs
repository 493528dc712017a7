/*
 * Adds each hero id in HeroesToAdd to both the local inventory and the inventory delta through
 * PlayerInventoryUtility, then writes both through their persisters. Unlike the card command, it
 * dispatches no modification signal and touches no local data.
 */
using System.Collections.Generic;
using BravoNor.Application;
using BravoNor.Engine;

namespace BravoNor.Inventory
{
    public class AddHeroesToLocalPlayerInventoryCommand : TimedCommand
    {
        [Inject]
        public List<string> HeroesToAdd { private get; set; }

        [Inject]
        public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }

        [Inject]
        public LocalPlayerInventoryPersister LocalPlayerInventoryPersister { private get; set; }

        [Inject]
        public PlayerInventoryDeltaHolder PlayerInventoryDeltaHolder { private get; set; }

        [Inject]
        public LocalPlayerInventoryDeltaPersister LocalPlayerInventoryDeltaPersister { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        protected override void OnExecute()
        {
            var inventory = PlayerInventoryHolder.GetLocalPlayerInventory();
            var inventoryDelta = PlayerInventoryDeltaHolder.GetLocalPlayerInventory();

            // A duplicated id is passed to AddHeroToInventory once for each time it appears in the
            // list.
            for (int i = 0; i < HeroesToAdd.Count; ++i)
            {
                string heroId = HeroesToAdd[i];
                ChannelLogger.LogDebug("INV", $"Adding hero {heroId} to local inventory");
                PlayerInventoryUtility.AddHeroToInventory(heroId, inventory.Heroes);
                PlayerInventoryUtility.AddHeroToInventory(heroId, inventoryDelta.Heroes);
            }

            // Both files are written once after the loop, even when the list is empty.
            LocalPlayerInventoryPersister.Write(inventory);
            LocalPlayerInventoryDeltaPersister.Write(inventoryDelta);
        }
    }
}
