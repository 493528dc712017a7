namespace BravoNor.Core.Data
{
    /// <summary>
    /// What a tutorial pointer points at.
    /// </summary>
    public enum PointerPositionType
    {
        Card,
        Lane
    }
}
