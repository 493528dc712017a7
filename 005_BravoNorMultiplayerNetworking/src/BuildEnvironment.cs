namespace BravoNor.Multiplayer.Config
{
    /// <summary>
    /// Values follow declaration order from 0, so reordering changes each member's int value.
    /// </summary>
    public enum BuildEnvironment
    {
        Development,
        SelfHostedStage,
        SelfHostedDebug,
        INTERNAL,
        PAT,
        Live,
        VabLive
    }
}
