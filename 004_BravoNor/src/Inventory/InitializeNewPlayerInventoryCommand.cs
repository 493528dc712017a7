/*
 * Treats a local inventory whose card collection is null or empty as a new player and dispatches
 * NewUserSignal, which runs the starting inventory commands.
 */
using strange.extensions.command.api;
using strange.extensions.command.impl;
using BravoNor.Application;
using BravoNor.Identity;
using BravoNor.Purchasing;
using BravoNor.Engine.Utilities;


namespace BravoNor.Inventory
{
    public class InitializeNewPlayerInventoryCommand : TimedCommand     
    {
        [Inject] public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }

        [Inject] public NewUserSignal NewUserSignal { private get; set; }

        protected override void OnExecute()
        {
            BravoNor.Engine.Data.PlayerInventory playerInventory = PlayerInventoryHolder.GetLocalPlayerInventory();
            // GetLocalPlayerInventory throws when no inventory is held, so an inventory must
            // already have been set.
            if(playerInventory.Cards == null || playerInventory.Cards.Count == 0)
            {
                NewUserSignal.Dispatch();
            }
        }
    }
}
