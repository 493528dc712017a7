/// <summary>
/// Holds the bundle version string and integer version code as static values.
/// </summary>
public class CurrentBundleVersion
{
    public static readonly string Version = "1.4.14";
    public static readonly int VersionCode = 24;
}
