using System.Collections.Generic;

namespace ValidationAndParsing
{
    /// <summary>
    /// A pack's recipe: one slot per item the pack holds.
    /// </summary>
    public class PackDefinition
    {
        public string Id;
        public List<PackDefinitionSlot> Slots = new List<PackDefinitionSlot>();
    }
}
