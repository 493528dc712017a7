/*
 * Tracks whether a card animation is fullscreen and hides the top HUD while it is. StartFullScreen
 * pushes a hidden HUD override and StopFullscreen removes it, each only when the flag changes, so
 * repeated calls cannot push or pop twice.
 */
using UnityEngine;
using BravoNor.UI;

namespace PvZcard.Game
{
    public class CardAnimationModel
    {
        bool IsFullscreen = false;

        public CardAnimationModel()
        {
        }

        [Inject]
        public OverrideTopHudConfigSignal OverrideTopHudConfigSignal { private get; set; }

        [Inject]
        public RemoveOverrideTopHudConfigSignal RemoveOverrideTopHudConfigSignal { private get; set; }

        public void StartFullScreen()
        {
            if( !IsFullscreen ) {
                IsFullscreen = true;
                PushTopHud();
            }
        }

        public void StopFullscreen()
        {
            if( IsFullscreen ) {
                IsFullscreen = false;
                PopTopHud();
            }
        }

        public virtual bool GetIsFullscreen()
        {
            return IsFullscreen;
        }

        void PushTopHud()
        {
            // Overrides the top HUD with its hidden configuration until the matching remove signal
            // is dispatched.
            OverrideTopHudConfigSignal.Dispatch( TopHudConfig.HiddenConfig );
        }

        void PopTopHud()
        {
            RemoveOverrideTopHudConfigSignal.Dispatch();
        }
    }
}
