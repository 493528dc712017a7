/*
 * Lists conflicting persona ids and resolves by choosing the active one; it can also report being
 * invalid.
 */
using BravoNor.Game;

namespace BravoNor.Identity
{
    public interface PersonaConflictResolver
    {
        void ResolveConflict(string activePersonaId);

        bool IsInvalid { get; }

        string[] GetConflictedPersonaIds();
    }
}
