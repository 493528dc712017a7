namespace BravoNor.Engine.Components {
    /// <summary>
    /// Marks a component that must hold before an effect entity's effects are made.
    /// </summary>
    public interface Condition : Component {
    }
}
