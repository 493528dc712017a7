using System.Collections.Generic;

namespace ValidationAndParsing
{
    /// <summary>
    /// One item of a pack: the groups it may come from, each with its chance.
    /// </summary>
    public class PackDefinitionSlot
    {
        public List<PackDefinitionGroupWithChance> GroupsWithChance = new List<PackDefinitionGroupWithChance>();
    }
}
