/*
 * Sync progress, from NotTried at zero through InProgress to an outcome.
 */
namespace BravoNor.Identity
{
    public enum SyncStatus
    {
        NotTried,
        InProgress,
        Failed,
        Succeeded,
    }
}
