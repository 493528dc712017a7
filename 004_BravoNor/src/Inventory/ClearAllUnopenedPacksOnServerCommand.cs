/*
 * Asks PlayerInventoryService to mark packs opened on the server. Retain keeps the command alive
 * until the service calls back, and the callback then calls Release.
 */
using BravoNor.Application;
using BravoNor.Engine;

namespace BravoNor.Inventory
{
    public class ClearAllUnopenedPacksOnServerCommand : HeroesCommand
    {
        [Inject]
        public PlayerInventoryService PlayerInventoryService { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        public override void Execute()
        {
            ChannelLogger.LogDebug("MTX", "[ClearAllUnopenedPacksOnServerCommand] Execute");
            Retain();

            PlayerInventoryService.MarkPacksOpened(new System.Action<bool>(HandleServiceCallComplete));
        }

        /// <summary>
        /// The success flag is only logged; Release runs either way, so a failed call still ends
        /// the command.
        /// </summary>
        public void HandleServiceCallComplete(bool success)
        {
            ChannelLogger.LogDebug("MTX", "[ClearAllUnopenedPacksOnServerCommand] HandleServiceCallComplete success:" + success);
            Release();
        }
    }
}
