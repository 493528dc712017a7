using BravoNor.Application;
using BravoNor.Inventory;

namespace BravoNor.Identity
{
    /// <summary>
    /// Loads the signed-in player's user data, inventory and the inventory's unsynced delta (or creates them for a new player) at launch.
    /// </summary>
    public class InitializePlayerDataCommand : TimedCommand
    {
        [Inject]
        public UserService UserService { private get; set; }

        [Inject]
        public LocalPlayerInventoryPersister LocalPlayerInventoryPersister { private get; set; }

        [Inject]
        public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }

        [Inject]
        public LocalPlayerInventoryDeltaPersister LocalPlayerInventoryDeltaPersister { private get; set; }

        [Inject]
        public PlayerInventoryDeltaHolder PlayerInventoryDeltaHolder { private get; set; }

        protected override void OnExecute()
        {
            UserService.LoadUser();
            PlayerInventoryHolder.SetLocalPlayerInventory(LocalPlayerInventoryPersister.LoadOrCreate());
            PlayerInventoryDeltaHolder.SetLocalPlayerInventory(LocalPlayerInventoryDeltaPersister.LoadOrCreate());
        }
    }
}
