namespace BravoNor.Engine.Components {
    /// <summary>
    /// Marks the terrain of a lane.
    /// </summary>
    public interface Terrain : Component {
    }
}
