/*
 * Lists how a session was launched, with explicit values from Standard = 0 to LocalNote = 5.
 */
namespace BravoNor.CopernicusEvents
{
    public enum CopernicusSessionStartLaunchType
    {
        Standard = 0,
        Upgrade = 1,
        Install = 2,
        Foreground = 3,
        PushNote = 4,
        LocalNote = 5,
    }
}
