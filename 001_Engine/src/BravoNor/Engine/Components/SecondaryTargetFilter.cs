namespace BravoNor.Engine.Components
{
    /// <summary>
    /// Targeting data used to filter.
    /// </summary>
    public class SecondaryTargetFilter : Component
    {
    }
}
