/*
 * Command that initializes the catalog provider with a minimum of 30 seconds between refreshes,
 * which it measures using real time since startup.
 */
using BravoNor.Application;

namespace BravoNor.Purchasing
{
    public class InitializeNimbleCatalogProviderCommand : TimedCommand
    {
        private const float TIME_BETWEEN_REFRESHES = 30.0f;

        [Inject]
        public NimbleCatalogProvider NimbleCatalogProvider { private get; set; }

        protected override void OnExecute()
        {
            NimbleCatalogProvider.Initialize(TIME_BETWEEN_REFRESHES);
        }
    }
}
