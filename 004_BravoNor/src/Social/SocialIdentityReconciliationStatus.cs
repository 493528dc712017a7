/*
 * Outcome of resolving an identity conflict: whether a restart is needed.
 */
namespace BravoNor.Social
{
    public enum SocialIdentityReconciliationStatus
    {
        ConflictResolvedNoRestartNeeded,
        ConflictResolvedRestartNeeded
    }
}
