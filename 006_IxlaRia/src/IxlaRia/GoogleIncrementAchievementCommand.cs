/*
 * Adds steps to an incremental Google Play achievement. The id and step count come from the
 * signal's string and int, and the callback logs the outcome.
 */
using GooglePlayGames;
using strange.extensions.command.impl;
using UnityEngine;

namespace IxlaRia 
{
    public class GoogleIncrementAchievementCommand : Command
    {
        [Inject]
        public string AchievementId { get; set; }

        [Inject]
        public int IncrementValue { get; set; }

        public override void Execute()  
        {
            // The as-cast yields null unless Play Games is the active social platform, for example
            // before the platform is activated; then nothing is sent or logged.
            var instanceOfAchievement = Social.Active as PlayGamesPlatform;

            if (instanceOfAchievement != null)
            {
                instanceOfAchievement.IncrementAchievement(AchievementId, IncrementValue, (bool success) =>
                {
                    IxlaRiaLog.Log("GoogleIncrementAchievementCommand AchievementId: " + AchievementId + " increment: " + IncrementValue + " success: "+ success);
                });
            }
        }
    }
}
