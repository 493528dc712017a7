/*
 * A timed command: each time it executes, it logs and asks the injected NimbleCatalogProvider to
 * refresh its catalog.
 */
using BravoNor.Application;
using ValidationAndParsing;
using BravoNor.Engine;

namespace BravoNor.Purchasing
{
    /// <summary>
    /// Update Nimble Sdk Catalog on some frequency.
    /// </summary>
    public class RefreshNimbleCatalogCommand : TimedCommand
    {
        [Inject]
        public NimbleCatalogProvider NimbleCatalogProvider { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        public RefreshNimbleCatalogCommand()
        {
        }

        protected override void OnExecute()
        {
            ChannelLogger.LogDebug("MTX", "[RefreshNimbleCatalogCommand] Execute");
            // The refresh runs once per execution; how often it repeats is controlled by
            // TimedCommand.
            NimbleCatalogProvider.RefreshCatalog();
        }
    }

}
