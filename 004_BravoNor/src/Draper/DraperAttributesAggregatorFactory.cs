/*
 * Builds a new attributes aggregator on each CreateAggregator call and registers the seven
 * injected providers in it. The binder registers these providers as cross-context singletons, so
 * every aggregator built here shares the same provider instances and only the aggregator's list is
 * new.
 */
namespace BravoNor.Draper
{
    public class DraperAttributesAggregatorFactory : DraperAttributesAggregatorFactoryInterface
    {
        /// <summary>
        /// The injector fills each provider property before CreateAggregator runs. An unset one
        /// would be added as null and throw when the aggregator queries it.
        /// </summary>
        [Inject]
        public StaticDraperAttributesProvider StaticDraperAttributesProvider { private get; set; }

        [Inject]
        public PurchaseInfoDraperAttributesProvider PurchaseInfoDraperAttributesProvider { private get; set; }

        [Inject]
        public TeamInfoDraperAttributesProvider TeamInfoDraperAttributesProvider { private get; set; }

        [Inject]
        public PlayerProgressDraperAttributesProvider PlayerProgressDraperAttributesProvider { private get; set; }

        [Inject]
        public PvpHistoryDraperAttributesProvider PvpHistoryDraperAttributesProvider { private get; set; }

        [Inject]
        public StorePromoDraperAttributesProvider StorePromoDraperAttributesProvider { private get; set; }

        [Inject]
        public DeviceInfoDraperAttributesProvider DeviceInfoDraperAttributesProvider { private get; set; }

        public DraperAttributesAggregatorInterface CreateAggregator()
        {
            var aggregator = new DraperAttributesAggregator();

            // This is the order in which the aggregator queries the providers. No two of them may
            // return the same key.
            aggregator.AddProvider(StaticDraperAttributesProvider);
            aggregator.AddProvider(PurchaseInfoDraperAttributesProvider);
            aggregator.AddProvider(TeamInfoDraperAttributesProvider);
            aggregator.AddProvider(PlayerProgressDraperAttributesProvider);
            aggregator.AddProvider(PvpHistoryDraperAttributesProvider);
            aggregator.AddProvider(StorePromoDraperAttributesProvider);
            aggregator.AddProvider(DeviceInfoDraperAttributesProvider);

            return aggregator;
        }
    }
}
