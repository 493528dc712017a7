/*
 * Produces the regular Draper attributes by merging the values of all providers on every call. The
 * aggregator is created lazily on first use and then reused, so later calls only re-query the
 * providers for their current values.
 */
using System.Collections.Generic;

using BravoNor.Core.Utilities;

namespace BravoNor.Draper
{
    public class HeroesDraperAttributesBuilder : DraperAttributesBuilderInterface
    {
        [Inject]
        public DraperAttributesAggregatorFactoryInterface DraperAttributesAggregatorFactory { private get; set; }

        private DraperAttributesAggregatorInterface DraperAttributesAggregator;

        public virtual Dictionary<string, string> BuildCurrentAttributes() { return GetDynamicAttributesAggregator().GetAttributes(); }

        private DraperAttributesAggregatorInterface GetDynamicAttributesAggregator()
        {
            if (DraperAttributesAggregator == null) DraperAttributesAggregator = DraperAttributesAggregatorFactory.CreateAggregator();
            return DraperAttributesAggregator;
        }
    }
}
