namespace BravoNor.Engine.Components {
    /// <summary>
    /// Marks a component that sends an effect on to another target.
    /// </summary>
    public interface Redirector : Component {
    }
}
