/*
 * Swaps a bold, word-wrapped, screen-scaled look into Unity's shared GUI.skin for the length of
 * one immediate-mode menu draw. TryInit runs once: it saves the skin's label, button, box and
 * vertical scrollbar styles and builds new copies from the built-in ones. ApplyStyle sets the font
 * size and installs the copies, and RevertStyle puts the saved styles back. Callers need TryInit
 * before ApplyStyle, and must pair each ApplyStyle with a RevertStyle in the same GUI pass.
 */
using UnityEngine;

namespace BravoNor.Utilities.DebugMenu
{
    public class OldGuiMenuStyler
    {
        /// <summary>
        /// Font size grows linearly with screen height. A 1080-high screen gives 1080 / 1920 * 40 =
        /// 22.5, cast down to 22; a 1920-high screen gives 40.
        /// </summary>
        private const float BIGGEST_FONT_SIZE = 40.0f;
        private const float BIGGEST_VERTICAL_RES = 1920.0f;

        private GUIStyle OldLabelStyle;
        private GUIStyle OldButtonStyle;
        private GUIStyle OldBoxStyle;
        private GUIStyle OldVerticalScrollbar;
        private GUIStyle OldVerticalScrollbarThumb;

        private GUIStyle Label;
        private GUIStyle Button;
        private GUIStyle Box;
        private GUIStyle VerticalScrollbar;
        private GUIStyle VerticalScrollbarThumb;

        private bool Initialized;


        // initialize settings that rarely change
        public void TryInit(DebugMenuComponent menu)
        {
            if(Initialized)
            {
                return;
            }

            // The skin is captured only on the first call, so RevertStyle restores it as it was at
            // that moment.
            OldLabelStyle = GUI.skin.label;
            OldButtonStyle = GUI.skin.button;
            OldBoxStyle = GUI.skin.box;
            OldVerticalScrollbar = GUI.skin.verticalScrollbar;
            OldVerticalScrollbarThumb = GUI.skin.verticalScrollbarThumb;

            Label = new GUIStyle ("label");
            Button = new GUIStyle ("button");
            Box = new GUIStyle ("box");
            VerticalScrollbar = new GUIStyle ("verticalScrollbar");
            VerticalScrollbarThumb = new GUIStyle ("verticalScrollbarThumb");

            Label.wordWrap = Box.wordWrap = Button.wordWrap = true;
            Label.fontStyle = Box.fontStyle = Button.fontStyle = FontStyle.Bold;

            // A fixed width makes the scrollbar and its thumb 5% of the screen width.
            VerticalScrollbar.fixedWidth = LegacyGuiDebugRendererConstants.ScrollbarWidth;
            VerticalScrollbarThumb.fixedWidth = LegacyGuiDebugRendererConstants.ScrollbarWidth;

            Initialized = true;
        }

        // apply settings that change very seldomly
        public void ApplyStyle(DebugMenuComponent menu)
        {
            // The size is recomputed on every apply, so a change in screen height shows on the
            // next draw.
            int fontSize = (int)(Screen.height / BIGGEST_VERTICAL_RES * BIGGEST_FONT_SIZE);
            Label.fontSize = Box.fontSize = Button.fontSize = fontSize;

            GUI.skin.label = Label;
            GUI.skin.button = Button;
            GUI.skin.box = Box;
            GUI.skin.verticalScrollbar = VerticalScrollbar;
            GUI.skin.verticalScrollbarThumb = VerticalScrollbarThumb;

        }

        public void RevertStyle()
        {
            GUI.skin.label = OldLabelStyle;
            GUI.skin.button = OldButtonStyle;
            GUI.skin.box = OldBoxStyle;
            GUI.skin.verticalScrollbar = OldVerticalScrollbar;
            GUI.skin.verticalScrollbarThumb = OldVerticalScrollbarThumb;
        }
    }
}
