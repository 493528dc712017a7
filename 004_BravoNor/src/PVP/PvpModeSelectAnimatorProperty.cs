/*
 * Names of animator parameters shared by the PvP mode-select views. Each string is assigned to an
 * AnimationParameter, and the views pass its Id to Animator calls, so each string must match the
 * controller's parameter name exactly.
 */
namespace BravoNor.PVP
{
    public class PvpModeSelectAnimatorProperty
    {
        public static AnimationParameter IsModeChosen = "IsModeChosen";
        public static AnimationParameter IsFactionChosen = "IsFactionChosen";
        public static AnimationParameter Plants = "Plants";
        public static AnimationParameter Zombies = "Zombies";
        public static AnimationParameter Ranked = "Ranked";
        public static AnimationParameter Casual = "Casual";
        public static AnimationParameter PlayTrigger = "PlayTrigger";
        public static AnimationParameter IsSelected = "IsSelected";
        /// <summary>
        /// The field is named IsDisabled, but the animator parameter it refers to is "Disabled".
        /// </summary>
        public static AnimationParameter IsDisabled = "Disabled";
    }
}
