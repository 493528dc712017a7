namespace ValidationAndParsing
{
    /// <summary>
    /// A group and its weight among the groups of one slot.
    /// </summary>
    public class PackDefinitionGroupWithChance
    {
        public float Chance;
        public PackDefinitionGroup Group = new PackDefinitionGroup();
    }
}
