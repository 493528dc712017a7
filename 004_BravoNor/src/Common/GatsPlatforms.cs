namespace BravoNor.Common
{
    /// <summary>
    /// The platform whose remote configuration file the editor reads.
    /// </summary>
    public enum GatsPlatforms
    {
        iOS,
        Android
    }
}
