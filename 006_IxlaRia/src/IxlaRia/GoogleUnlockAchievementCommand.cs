/*
 * Unlocks an achievement by reporting 100 percent progress through Unity's Social API, with no
 * platform type check, then logs the result.
 */
using strange.extensions.command.impl;
using UnityEngine;

namespace IxlaRia 
{
    public class GoogleUnlockAchievementCommand : Command
    {
        [Inject]
        public string AchievementId { get; set; }

        public override void Execute()  
        {
            Social.ReportProgress(AchievementId, 100.0, (bool success) =>
            {
                IxlaRiaLog.Log("GoogleUnlockAchievementCommand AchievementId: " + AchievementId + " success: "+ success);
            });
        }
    }
}
