/*
 * Signs in to Google only when the stored flag says the persona was authenticated by Google;
 * StartGoogleSilentLoginCommand sets that flag.
 */
using BravoNor.Application;
using BravoNor.Social;

namespace BravoNor.Google
{
    public class AttemptSilentLoginToGoogleCommand : TimedCommand
    {
        [Inject]
        public SocialService HeroesSocialService { private get; set; }

        protected override void OnExecute()
        {
            if (HeroesSocialService.WasPersonaAuthenticatedByGoogle)
            {
                HeroesSocialService.GoogleSignIn();
            }
        }
    }
}
