/*
 * Asks the social service whether the persona was authenticated by Google and stores the answer in
 * WasPersonaAuthenticatedByGoogle, which AttemptSilentLoginToGoogleCommand reads.
 */
using BravoNor.Application;
using BravoNor.Social;

namespace BravoNor.Google
{
    public class StartGoogleSilentLoginCommand : TimedCommand
    {
        [Inject]
        public SocialService HeroesSocialService { private get; set; }

        protected override void OnExecute()
        {
            // Retained until the answer arrives. The listener is added before the check is
            // requested, and the callback removes it before calling Release.
            Retain();
            HeroesSocialService.AddWasPersonaAuthenticatedByGoogleListener(OnWasPersonaAuthenticatedByGoogle);
            HeroesSocialService.CheckIfAuthenticatedByGoogle();
        }

        private void OnWasPersonaAuthenticatedByGoogle(bool wasAuthenticated)
        {
            HeroesSocialService.WasPersonaAuthenticatedByGoogle = wasAuthenticated;
            HeroesSocialService.RemoveWasPersonaAuthenticatedByGoogleListener(OnWasPersonaAuthenticatedByGoogle);
            Release();
        }
    }
}
