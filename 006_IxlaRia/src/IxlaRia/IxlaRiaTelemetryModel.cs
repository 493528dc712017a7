/*
 * Holds which social feature was last accessed and exposes it as a text label.
 */
using System.ComponentModel;

namespace IxlaRia 
{
    public class IxlaRiaTelemetryModel
    {
        /// <summary>
        /// The Description texts differ from the member names, for example ACCOUNT_SETTINGS carries
        /// "Settings".
        /// </summary>
        public enum LastSocialFeatureAccessed
        {
            [Description("Default")]
            DEFAULT,
            [Description("GameCenterLogin")]
            GAME_CENTER_LOGIN,
            [Description("ReturningPlayer")]
            RETURNING_PLAYER,
            [Description("Settings")]
            ACCOUNT_SETTINGS,
            [Description("FriendsList")]
            FRIENDS_LIST,
        }

        public LastSocialFeatureAccessed CurrentSocialFeature = LastSocialFeatureAccessed.DEFAULT;

        /// <summary>
        /// Computed on each read by passing CurrentSocialFeature to
        /// NimbleNexusUtilities.GetDescription.
        /// </summary>
        public string IdentityReconciliationSource 
        {
            get
            {
                return NimbleNexusUtilities.GetDescription(CurrentSocialFeature);
            }
        }
    }
}
