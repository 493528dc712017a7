/*
 * Wraps the NimbleBridge Nexus service. Initialize takes a key and a persona conflict callback,
 * and returns an error value that IsError checks. Persona requests, display name lookups and
 * status updates work through callbacks. The current persona, status, access token and display
 * name are read directly.
 */
namespace BravoNor.Identity
{
    public interface NimbleNexus
    {
        NimbleBridge_Error Initialize(string anonymousSecretKey, NimbleBridge_NexusService.PersonaConflictCallback callback);

        void RequestPersona(NimbleBridge_NexusService.PersonaCallback callback);

        NimbleBridge_NexusPersona GetPersona();

        bool IsError(NimbleBridge_Error error);

        NimbleBridge_NexusService.StatusInfo GetStatusInfo();

        string GetAccessToken();

        NimbleBridge_NexusService.StatusUpdateListener AddStatusUpdateListener(NimbleBridge_NexusService.StatusUpdateCallback callback);

        string GetDisplayName();

        void GetPersonaForDisplayName(string displayName, NimbleBridge_NexusService.PersonaListCallback callback);
    }
}
