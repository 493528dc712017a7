namespace BravoNor.Engine.Components {
    /// <summary>
    /// Marks the component that names what sets off an effect entity.
    /// </summary>
    public interface Trigger : Component {
    }
}
