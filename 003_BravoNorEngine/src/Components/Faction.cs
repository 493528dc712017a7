namespace BravoNor.Engine.Components {
    /// <summary>
    /// Marks the faction an entity belongs to.
    /// </summary>
    public interface Faction : Component {
    }
}
