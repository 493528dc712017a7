using BravoNor.Common;
using BravoNor.Engine.Components;

namespace BravoNor.Game
{
    /// <summary>
    /// Card view root prefab paths
    /// </summary>
    public abstract class CardViewConstants
    {
        public const string CARD_PREFAB_ROOT_PATH = "Prefabs/Cards/";
        public const string CARD_FRAME_PREFAB_ROOT_PATH = "Prefabs/CardFrames/";

        public const string CARD_IN_HAND_SPRITE_PATH = "Cards/GeneratedSprites/InHand";

        // Assemble card
        public const string CARD_PREFAB_PATH = "Prefabs/CardShell/CardShell";
        public const string CARD_GRAVESTONE_PREFAB_PATH = "Prefabs/CardShell/Gravestone";
        public const string CARD_BACK_PLANT_PREFAB_PATH = "Prefabs/CardShell/CardBack";
        public const string CARD_BACK_ZOMBIES_PREFAB_PATH = "Prefabs/CardShell/CardBack_Zombies";
        public const string TARGET_ICON_PREFAB_PATH = "Prefabs/CardShell/TargetIcon";

        public const string CARD_TOOLTIP = "Prefabs/UI/Game/ToolTipUI";

        //Default Fallback
        public const string FALLBACK_CARD_IN_HAND_SPRITE_NAME = "MISSING_ASSET";
        public const string FALLBACK_FIGHTER_AVATAR_PREFAB_PATH = "Prefabs/Cards/Template_Fighter";
        public const string FALLBACK_BURST_AVATAR_PREFAB_PATH = "Prefabs/Cards/Template_OneTimeEffect";

        // Card face asset holders & tags
        public const string CARD_FACE_HOLDER_ROOT_PATH = "Assets/Ship/Cards/CardFaceHolders";
        public const string CARD_FACE_HOLDER_NAME_BASE = "CardFaces_";
        public const string CARD_FACE_HOLDER_COLORLESS_TAG = "Colorless";
        public const string CARD_FACE_HOLDER_MULTICOLOR_TAG = "Multicolor";
        /// <summary>
        /// Puts the card ink color into the naming convention of the card face art variants.
        /// </summary>
        public static string GetCardSpriteHolderAssetPathForColor(CardColor color)
        {
            string tag = GetCardSpriteHolderTagForColor(color);
            // For example a color with tag "Colorless" gives
            // "Assets/Ship/Cards/CardFaceHolders/CardFaces_Colorless".
            return $"{CARD_FACE_HOLDER_ROOT_PATH}/{CARD_FACE_HOLDER_NAME_BASE}{tag}";
        }

        /// <summary>
        /// Gets the portion of the card sprite asset to use based on ink color.
        /// </summary>
        public static string GetCardSpriteHolderTagForColor(CardColor color)
        {
            // NONE is checked before the multicolor test so it always maps to the colorless tag.
            if (color == 0)
            {
                return CARD_FACE_HOLDER_COLORLESS_TAG;
            }
            else if (CardColorUtils.IsMulticolor(color))
            {
                return CARD_FACE_HOLDER_MULTICOLOR_TAG;
            }
            
            // Single colors use the enum name verbatim, so renaming an enum value changes the
            // asset path.
            return color.ToString();
        }
    }
}
