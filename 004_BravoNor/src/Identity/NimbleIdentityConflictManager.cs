namespace BravoNor.Identity
{
    /// <summary>
    /// Holds the persona conflict the platform SDK reported (through HandleConflict) until the
    /// player picks the persona to keep; the pick goes back to the SDK's resolver.
    /// </summary>
    public class NimbleIdentityConflictManager : IdentityConflictManager, IdentityConflictResolver
    {
        private PersonaConflictResolver Resolver;

        public void HandleConflict(PersonaConflictResolver resolver)
        {
            Resolver = resolver;
        }

        public bool HasConflict()
        {
            return Resolver != null && !Resolver.IsInvalid;
        }

        public string[] GetConflictingIds()
        {
            return HasConflict() ? Resolver.GetConflictedPersonaIds() : new string[0];
        }

        /// <summary>
        /// The conflict is over once resolved, so a second call finds nothing to resolve.
        /// </summary>
        public void ResolveConflict(string identityToUse)
        {
            if (!HasConflict())
            {
                return;
            }

            PersonaConflictResolver resolver = Resolver;
            Resolver = null;
            resolver.ResolveConflict(identityToUse);
        }
    }
}
