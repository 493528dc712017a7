/*
 * Stages of a social login, from launching an external authenticator to a conflict being resolved;
 * None comes first, so it is the default.
 */
namespace BravoNor.Social
{
    public enum SocialLoginStatus
    {
        None,
        LaunchedExternalAuthenticator,
        ExternalAuthenticatorFailedOrClosed,
        UserLoggedInPotentialConflicts,
        UserLoggedInNoConflictsFound,
        IdentityConflictResolutionScreenShown,
        ConflictResolvedNoRestartNeeded,
        ConflictResolvedRestartNeeded
    }
}
