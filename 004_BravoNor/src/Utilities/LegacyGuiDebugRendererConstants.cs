/*
 * Layout sizes for the immediate-mode debug renderer, given as fractions of the current screen and
 * recomputed on each read. On a 1920x1080 screen, a column is 614.4 by 540 pixels and a button is
 * 480 pixels wide.
 */
using UnityEngine;
 
namespace BravoNor.Utilities
{
    internal static class LegacyGuiDebugRendererConstants
    {
        public const float ORIGIN_X = 0;
        public const float ORIGIN_Y = 20;
        public static float ButtonWidth { get { return 0.25f * Screen.width; } }
        public static float MinButtonHeight { get { return 0.05f * Screen.height; } }
        public static float ColumnWidth { get { return 0.32f * Screen.width; } }
        public static float ColumnHeight { get { return 0.5f * Screen.height; } }
        public static float ScrollbarWidth { get { return 0.05f * Screen.width; } }
    }
}
