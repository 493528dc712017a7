using System.Collections.Generic;

namespace ValidationAndParsing
{
    /// <summary>
    /// A pool a pack slot draws from: card ids and hero ids.
    /// </summary>
    public class PackDefinitionGroup
    {
        public List<string> Cards = new List<string>();
        public List<string> Heroes = new List<string>();
    }
}
