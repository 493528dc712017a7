/*
 * Declares a signal carrying a silver amount and a command that deducts that amount from the local
 * inventory and records it in the pending delta. Both are written to their persisters at once.
 */
using System;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.NetworkRequest;

namespace BravoNor.Inventory
{
    public class SpendSilverInLocalPlayerInventorySignal : Signal<int> { }

    /// <summary>
    /// Deducts silver from the local players inventory, it doesn't support making the players inventory not have enough silver, you need to call CheckIfEnoughSilverInInventory to ensure you're not deducting silver you don't have.
    /// </summary>
    public class SpendSilverInLocalPlayerInventoryCommand : HeroesCommand
    {
        /// <summary>
        /// Filled from the signal's int payload when the command is created.
        /// </summary>
        [Inject] public int AmountToSpend { private get; set; }

        [Inject] public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }
        [Inject] public LocalPlayerInventoryPersister LocalPlayerInventoryPersister { private get; set; }
        [Inject] public PlayerInventoryDeltaHolder PlayerInventoryDeltaHolder { private get; set; }
        [Inject] public LocalPlayerInventoryDeltaPersister LocalPlayerInventoryDeltaPersister { private get; set; }
        [Inject] public ChannelLogger ChannelLogger { private get; set; }

        public override void Execute()
        {
            ChannelLogger.LogDebug("INV", "Spending " + AmountToSpend + " silver");

            PlayerInventory inventory = PlayerInventoryHolder.GetLocalPlayerInventory();
            if(inventory.GetAvailableSilver() < AmountToSpend)
            {
                // The check and both holder lookups come before any change, so a throw leaves the
                // inventory and the delta untouched.
                throw new InvalidOperationException("Attempting to spend more silver than available");
            }

            PlayerInventory delta = PlayerInventoryDeltaHolder.GetLocalPlayerInventory();

            // The same amount goes into both, so the spend is saved locally and also kept as a
            // pending change for the next sync; with 300 available, spending 100 adds 100 to each
            // SilverSpent.
            inventory.SilverSpent += AmountToSpend;
            delta.SilverSpent += AmountToSpend;

            // Writing directly through the persisters leaves the holder's dirty flag as it was.
            LocalPlayerInventoryPersister.Write(inventory);
            LocalPlayerInventoryDeltaPersister.Write(delta);
        }
    }
}
