/*
 * Adds NewlyAcquiredSilver to SilverAcquired on both the local inventory and its delta, then
 * writes both. The value is not checked, so a negative amount lowers both totals.
 */
using BravoNor.Application;
using BravoNor.Engine;

namespace BravoNor.Inventory
{
    public class AddSilverToLocalPlayerInventoryCommand : HeroesCommand
    {
        [Inject]
        public int NewlyAcquiredSilver { private get; set; }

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

        public override void Execute()
        {
            ChannelLogger.LogDebug("INV", $"Adding {NewlyAcquiredSilver} to acquired silver");

            var localInventory = PlayerInventoryHolder.GetLocalPlayerInventory();
            var localInventoryDelta = PlayerInventoryDeltaHolder.GetLocalPlayerInventory();

            // The same amount goes to both objects, so the delta changes by exactly what the full
            // inventory changes by.
            localInventory.SilverAcquired += NewlyAcquiredSilver;
            localInventoryDelta.SilverAcquired += NewlyAcquiredSilver;

            LocalPlayerInventoryPersister.Write(localInventory);
            LocalPlayerInventoryDeltaPersister.Write(localInventoryDelta);
        }
    }
}
