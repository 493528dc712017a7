/*
 * Declares building the current attributes as a string-to-string dictionary.
 */
using System.Collections.Generic;

namespace BravoNor.Draper
{
    public interface DraperAttributesBuilderInterface
    {
        Dictionary<string, string> BuildCurrentAttributes();
    }
}
