/*
 * Declares one source of string-to-string attributes; this is the type the aggregator's
 * AddProvider accepts.
 */
using System.Collections.Generic;

namespace BravoNor.Draper
{
    public interface DraperAttributesProviderInterface
    {
        Dictionary<string, string> GetAttributes();
    }
}
