using strange.extensions.signal.impl;

namespace BravoNor.Identity
{
    /// <summary>
    /// Looks up the player's identity; a lookup ends in SuccessSignal with the identity found, or
    /// in FailureSignal.
    /// </summary>
    public abstract class IdentityFinderService : AuthTokenProvider
    {
        public readonly Signal<IdentityAndToken> SuccessSignal = new Signal<IdentityAndToken>();
        public readonly Signal FailureSignal = new Signal();

        public abstract void FindIdentity();

        public abstract string GetCurrentAuthToken();
    }
}
