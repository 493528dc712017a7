/*
 * Declares one method that returns an attributes aggregator.
 */
namespace BravoNor.Draper
{
    public interface DraperAttributesAggregatorFactoryInterface
    {
        DraperAttributesAggregatorInterface CreateAggregator();
    }
}
