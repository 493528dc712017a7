// Stand-in for Google Play Games' PlayGamesPlatform: the social platform Activate() makes active. No Google service is
// reached: the player is never signed in, so achievement calls report failure and no achievements screen opens.
using System;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        private static PlayGamesPlatform instance;
        private readonly PlayGamesLocalUser user = new PlayGamesLocalUser();

        private PlayGamesPlatform(PlayGamesClientConfiguration configuration)
        {
        }

        /// <summary>Creates the platform with this configuration, unless it was already created.</summary>
        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            if (instance == null)
            {
                instance = new PlayGamesPlatform(configuration);
            }
        }

        /// <summary>Makes the platform (created with the default configuration if needed) the active one of Social.</summary>
        public static PlayGamesPlatform Activate()
        {
            InitializeInstance(new PlayGamesClientConfiguration.Builder().Build());
            Social.Active = instance;
            return instance;
        }

        public ILocalUser localUser
        {
            get { return user; }
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Refuse("ReportProgress", callback);
        }

        public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
        {
            Refuse("IncrementAchievement", callback);
        }

        public void ShowAchievementsUI()
        {
            Refuse("ShowAchievementsUI", null);
        }

        private void Refuse(string call, Action<bool> callback)
        {
            Debug.LogError(call + " can only be called after authentication.");
            callback?.Invoke(user.authenticated);
        }
    }
}
