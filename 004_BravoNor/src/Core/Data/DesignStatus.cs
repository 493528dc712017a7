namespace BravoNor.Core.Data
{
    /// <summary>
    /// Where a node stands in the design workflow.
    /// </summary>
    public enum DesignStatus
    {
        InProgress,
        Done
    }
}
