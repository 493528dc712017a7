/*
 * Checks for an identity conflict, lists the conflicting ids, and resolves it by choosing one.
 */
using BravoNor.Game;

namespace BravoNor.Identity {
    public interface IdentityConflictManager {
        bool HasConflict();
        string[] GetConflictingIds();

        void ResolveConflict(string identityToUse);
    }
}
