namespace BravoNor.Engine.Components
{
    /// <summary>
    /// Contains information on the owner's decided secondary targets.
    /// </summary>
    public class SecondaryTargets : Component
    { }
}
