/*
 * Produces a list of resource strings, with no input.
 */
using System.Collections.Generic;

namespace BravoNor.Game
{
    public interface ResourceListDataConverter
    {
        List<string> ToResourceList();
    }
}
