// Stand-in for the Swrve SDK's SwrveConfig: the settings handed to SwrveSDK.Init.
public class SwrveConfig
{
    /// <summary>
    /// The user the campaigns and events belong to.
    /// </summary>
    public string UserId;
}
