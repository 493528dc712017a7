namespace BravoNor.Identity
{
    /// <summary>
    /// Finds the identity through the platform SDK: the persona the SDK signed in is the player's
    /// identity, and the SDK's access token authenticates it.
    /// </summary>
    public class NimbleIdentityFinderService : IdentityFinderService
    {
        [Inject]
        public NimbleNexus NimbleNexus { private get; set; }

        public override void FindIdentity()
        {
            NimbleNexus.RequestPersona(HandlePersona);
        }

        private void HandlePersona(NimbleBridge_NexusPersona persona, NimbleBridge_Error error)
        {
            // No persona yet (the SDK is not signed in, or it answered with an error): the lookup
            // fails and may be tried again.
            if (NimbleNexus.IsError(error) || string.IsNullOrEmpty(persona.personaId))
            {
                FailureSignal.Dispatch();
                return;
            }

            SuccessSignal.Dispatch(new IdentityAndToken
            {
                Id = persona.personaId,
                Token = NimbleNexus.GetAccessToken()
            });
        }

        public override string GetCurrentAuthToken()
        {
            return NimbleNexus.GetAccessToken();
        }
    }
}
