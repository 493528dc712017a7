
using BravoNor.Game;
using BravoNor.Identity;

using strange.extensions.mediation.impl;

namespace BravoNor.Identity
{
    /// <summary>
    /// Called with a resolver when a persona conflict occurs.
    /// </summary>
    public interface IdentityConflictResolver
    {
        // Handle the NimbleBridge.Nexus personaConflictHandler(..) for the project
        void HandleConflict(PersonaConflictResolver resolver);
    }
}
