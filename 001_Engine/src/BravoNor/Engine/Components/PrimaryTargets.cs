namespace BravoNor.Engine.Components
{
    /// <summary>
    /// Contains information on the owner's decided primary targets.
    /// </summary>
    public class PrimaryTargets : Component
    { }
}
