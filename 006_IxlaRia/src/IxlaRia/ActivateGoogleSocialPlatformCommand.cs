/*
 * Switches the social layer to Google Play Games with a default client configuration that sets no
 * options, then logs that it ran. InitializeInstance must come before Activate.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using strange.extensions.command.impl;

namespace IxlaRia 
{ 

    public class ActivateGoogleSocialPlatformCommand : Command
    {
        public override void Execute()
        {
            PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
                .Build();

            PlayGamesPlatform.InitializeInstance(config);
            PlayGamesPlatform.Activate();
            IxlaRiaLog.Log("ActivateGoogleSocialPlatformCommand");
        }
    }
}
