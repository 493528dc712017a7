/*
 * Writes the in-memory local inventory through its persister only when one is held and it is
 * marked dirty, then clears the flag.
 */
using strange.extensions.command.impl;
using BravoNor.Application;
using BravoNor.Engine.Data;
using BravoNor.Identity;


namespace BravoNor.Inventory
{
    public class SaveLocalPlayerInventoryCommand : HeroesCommand
    {
        [Inject] public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }

        [Inject] public LocalPlayerInventoryPersister PlayerInventoryPersister { private get; set; }

        public override void Execute()
        {
            // Don't save a local inventory that doesn't exist or that was already saved.
            if(!PlayerInventoryHolder.HasLocalPlayerInventory() || !PlayerInventoryHolder.IsDirty())
            {
                return;
            }

            PlayerInventory playerInventory = PlayerInventoryHolder.GetLocalPlayerInventory();
            PlayerInventoryPersister.Write(playerInventory);
            // The flag is cleared after the write, so if Write throws the inventory stays dirty
            // and a later run writes it again.
            PlayerInventoryHolder.MarkDirty(false);
        }
    }
}
