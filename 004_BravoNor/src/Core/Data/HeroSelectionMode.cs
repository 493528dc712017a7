namespace BravoNor.Core.Data
{
    /// <summary>
    /// Whether the player picks the hero of a node or plays the node's own hero.
    /// </summary>
    public enum HeroSelectionMode
    {
        Choose,
        Forced
    }
}
