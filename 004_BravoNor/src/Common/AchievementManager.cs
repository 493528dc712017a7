/*
 * Maps game achievements to platform id constants and forwards unlock and show-menu requests to
 * SocialService, but only while Unity's Social local user is authenticated. When the user is not
 * authenticated, each request logs a warning and does nothing. Unlock resolves the id first and
 * stops on an achievement with no mapping.
 */
using BravoNor.Engine;
using System;
using BravoNor.Social;
using UnityEngine.SocialPlatforms;

namespace BravoNor.Common
{
    public class AchievementManager
    {
        [Inject] public SocialService SocialService { private get; set; }
        [Inject] public ChannelLogger Logger { private get; set; }

        /// <summary>
        /// Ten achievements have ids here. Any other value logs an error and falls through to the
        /// empty-string return, which Unlock checks with IsNullOrEmpty and then skips.
        /// </summary>
        private string GetPlatformConstantForAchievement(Achievement achievement)
        {
            switch (achievement)
            {
                case Achievement.OutOfTheShadows:
                    return "ACHIEVEMENT_ID_OUT_OF_THE_SHADOWS";

                case Achievement.SuperCoiffure:
                    return "ACHIEVEMENT_ID_SUPER_COIFFURE";

                case Achievement.BackToTheGrave:
                    return "ACHIEVEMENT_ID_BACK_TO_THE_GRAVE";

                case Achievement.MasterMulcher:
                    return "ACHIEVEMENT_ID_MASTER_MULCHER";

                case Achievement.VegetationDomination:
                    return "ACHIEVEMENT_ID_VEGETATION_DOMINATION";

                case Achievement.FiendishFeat:
                    return "ACHIEVEMENT_ID_FIENDISH_FEAT";

                case Achievement.MeVsYou:
                    return "ACHIEVEMENT_ID_ME_VS_YOU";

                case Achievement.Winning:
                    return "ACHIEVEMENT_ID_WINNING";

                case Achievement.SoMuchDamage:
                    return "ACHIEVEMENT_ID_SO_MUCH_DAMAGE";

                case Achievement.BarrelingAlong:
                    return "ACHIEVEMENT_ID_BARRELING_ALONG";
            default:
                    Logger.LogError("SOCIAL","No platform ID for achievement '"+achievement+"'");
                    break;
            }
            return String.Empty;
        }

        public bool VerifyUserAuthenticated()
        {
            // Unity's Social.localUser is read on every call, so the result reflects the current
            // sign-in state.
            var lu = UnityEngine.Social.localUser;

            return lu.authenticated;
        }

        public void ShowAchievementUi()
        {
            if (!VerifyUserAuthenticated())
            {
                Logger.LogWarning("SOCIAL", "AchievementManager called when the player is not logged in to a service. Ignoring.");
                return;
            }
            SocialService.GoogleShowAchievementsMenu();
        }

        public void Unlock(Achievement achievement)
        {
            if (!VerifyUserAuthenticated())
            {
                Logger.LogWarning("SOCIAL", "AchievementManager called when the player is not logged in to a service. Ignoring.");
                return;
            }
            var platformIdForAchievement = GetPlatformConstantForAchievement(achievement);
            if (String.IsNullOrEmpty(platformIdForAchievement))
            {
                // No platform constant exists.
                return;
            }
            Logger.LogVerbose("SOCIAL", "Unlocking achievement "+achievement+" with id "+platformIdForAchievement);
            SocialService.GoogleUnlockAchievement(platformIdForAchievement);
        }
    }

}
