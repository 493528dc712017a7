/*
 * Holds the string names of audio events the game requests, grouped by game outcome, inspection
 * view, hero effects, card errors, card interactions and game interactions. Callers pass the
 * values on as-is, for example through GenericSoundData. Renaming a constant only affects C#
 * callers, but changing a string changes which event is requested.
 */
namespace BravoNor.Game
{
    public class SoundEvent
    {
        #region Game Outcome
        /// <summary>
        /// One win stinger and one lose stinger for each of the two sides, four names in total.
        /// </summary>
        public const string PLANT_WIN_STINGER = "Play_WinStinger_Plants__";
        public const string ZOMBIE_WIN_STINGER = "Play_WinStinger_Zombies__";

        public const string ZOMBIE_LOSE_STINGER = "Play_LoseStinger_Zombies__";
        public const string PLANT_LOSE_STINGER = "Play_LoseStinger_Plants__";
        #endregion

        #region Inspection Data UI
        public const string UI_OPEN_INSPECTION_VIEW = "UI_OpenInspectionView";
        public const string UI_CLOSE_INSPECTION_VIEW = "UI_CloseInspectionView";
        #endregion

        #region Hero Effects
        /// <summary>
        /// Unlike the other groups, these values are bare words with no Play_ prefix.
        /// </summary>
        public const string HERO = "Hero";
        public const string WIN = "Win";
        public const string LOSE = "Lose";
        public const string BLOCK = "Block";
        public const string TAKE_DAMAGE = "TakeDamage";
        public const string INTRO = "Intro";

        #endregion

        #region Card Events
        /// <summary>
        /// Error sounds for a rejected card play: invalid target, not enough resource, card cannot
        /// be played, or wrong lane.
        /// </summary>
        public const string PLAY_UI_GAME_ERROR_INVALID_TARGET = "Play_UI_Game_Error_InvalidTarget";
        public const string PLAY_UI_GAME_ERROR_NOT_ENOUGH_RESOURCE = "Play_UI_Game_Error_NotEnoughResource";
        public const string PLAY_UI_GAME_ERROR_CANT_PLAY = "Play_UI_Game_Error_CantPlay";
        public const string PLAY_UI_GAME_ERROR_BAD_LANE = "Play_UI_Game_Error_BadLane";
        #endregion

        #region Card Interaction events
        /// <summary>
        /// The touch-down event is dispatched by StartCardDragCommand when a drag begins.
        /// </summary>
        public const string PLAY_UI_GAME_CARD_TOUCHDOWN = "Play_UI_Game_Card_TouchDown";
        public const string PLAY_UI_GAME_CARD_TOUCH_UP = "Play_UI_Game_Card_TouchUp";
        public const string PLAY_UI_GAME_CARD_CLICK = "Play_UI_Game_Card_Click";
        public const string PLAY_UI_GAME_CARD_PLAYER_BEGIN_DRAG = "Play_UI_Game_Card_BeginDrag";
        public const string PLAY_UI_GAME_CARD_PLAYER_END_DRAG = "Play_UI_Game_Card_EndDrag";
        public const string PLAY_UI_GAME_CARD_PLAYER_APPEAR = "Play_UI_Game_Card_Player_Appear";
        public const string PLAY_UI_GAME_CARD_DRAW = "Play_UI_Game_Card_Draw";
        public const string PLAY_UI_GAME_CARD_OPPONENT_APPEAR = "Play_UI_Game_Card_Opponent_Appear";
        public const string PLAY_UI_GAME_CARD_MOVE_ONE_SHOT = "Play_UI_Game_Card_Move_OneShot";
        public const string PLAY_UI_GAME_CARD_ROLLOVER = "Play_UI_Game_Card_Rollover";
        #endregion

        #region Game Interaction events
        public const string PLAY_UI_GAME_DONE_BUTTON_TOUCH_CLICK = "Play_UI_Game_DoneButton_TouchClick";
        public const string PLAY_UI_GAME_DONE_BUTTON_TOUCH_UP = "Play_UI_Game_DoneButton_TouchUp";
        public const string PLAY_UI_GAME_DONE_BUTTON_TOUCH_DOWN = "Play_UI_Game_DoneButton_TouchDown";
        public const string PLAY_UI_PVP_DIALOGBOX_OPEN = "Play_UI_PVP_DialogBox_Open";
        public const string PLAY_UI_PVP_DIALOGBOX_CLOSE = "Play_UI_PVP_DialogBox_Close";
        public const string FINAL_BLOW_ZOOM_IN = "Play_FinalBlow_ZoomIn";
        public const string FINAL_BLOW_ZOOM_OUT = "Play_FinalBlow_ZoomOut";
        public const string QUEST_TIMER_TICK_SECONDS = "Play_UI_Quest_Timer_Tick";
        /// <summary>
        /// Unlike the rest of this region, this pair uses a Meta_ prefix and holds the yes and no
        /// outcomes of the same per-combat block question.
        /// </summary>
        public const string COMBAT_WITH_BLOCK_AUDIO_EVENT = "Meta_Gameplay_SuperBlockThisCombat_Yes";
        public const string COMBAT_WITHOUT_BLOCK_AUDIO_EVENT = "Meta_Gameplay_SuperBlockThisCombat_No";
        #endregion
    }
}
